/*
 * Left menu entry with an optional count, its display text and a flag to show it, serialized under
 * lmi-prefixed keys.
 */
using Newtonsoft.Json;
using CYSANOR.UICorePortable.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMILeftMenuItem : UIObjectModelItemBase
    {
        [JsonProperty(PropertyName = "lmi-c", NullValueHandling = NullValueHandling.Ignore)]
        public int? Count { get; set; }

        [JsonProperty(PropertyName = "lmi-ct", NullValueHandling = NullValueHandling.Ignore)]
        public string CountText { get; set; }

        /// <summary>
        /// ShowCount is a plain bool, so lmi-sc is always written, even when false.
        /// </summary>
        [JsonProperty(PropertyName = "lmi-sc", NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowCount { get; set; }
    }
}
