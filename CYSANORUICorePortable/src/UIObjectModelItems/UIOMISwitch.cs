/*
 * Form field with a checked state serialized as sw-chk. Checked is a plain bool, so it is always
 * written, as false when unset.
 */
using Newtonsoft.Json;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMISwitch : UIOMIFormField
    {
        [JsonProperty(PropertyName = "sw-chk", NullValueHandling = NullValueHandling.Ignore)]
        public bool Checked { get; set; }

        public UIOMISwitch()
        {
        }
    }
}
