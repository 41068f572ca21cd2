/*
 * Base text form field that adds a format string and a data source detail id. They are written
 * under tf-frmt and tf-dsd-id when not null.
 */
using Newtonsoft.Json;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;


namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITextField : UIOMIFormField
    {
        [JsonProperty(PropertyName = "tf-frmt", NullValueHandling = NullValueHandling.Ignore)]
        public string Format { get; set; }

        [JsonProperty(PropertyName = "tf-dsd-id", NullValueHandling = NullValueHandling.Ignore)]
        public string DataSourceDetailID { get; set; }
    }
}
