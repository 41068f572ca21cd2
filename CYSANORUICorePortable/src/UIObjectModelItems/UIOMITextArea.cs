/*
 * Text field with an added height string, written under ta-h and omitted when null.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;
using Newtonsoft.Json;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITextArea : UIOMITextField
    {
        [JsonProperty(PropertyName = "ta-h", NullValueHandling = NullValueHandling.Ignore)]
        public string Height { get; set; }
    }
}
