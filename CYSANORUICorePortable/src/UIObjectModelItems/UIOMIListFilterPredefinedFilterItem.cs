/*
 * One saved filter choice with an id, a display name, its filter contents as a JSON string, and
 * default and per-user flags.
 */
using Newtonsoft.Json;
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIListFilterPredefinedFilterItem
    {
        [JsonProperty(PropertyName = "id", NullValueHandling = NullValueHandling.Ignore)]
        public string ID { get; set; }

        /// <summary>
        /// This holds JSON text, so it is written as a quoted string inside the outer JSON rather
        /// than as a nested object.
        /// </summary>
        [JsonProperty(PropertyName = "lfcjson", NullValueHandling = NullValueHandling.Ignore)]
        public string ListFilterContentJSON { get; set; }

        [JsonProperty(PropertyName = "isdf", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsDefault { get; set; }

        [JsonProperty(PropertyName = "isub", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsUserBased { get; set; }

        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    }
}
