/*
 * Top menu entry with an optional count, its text and a show flag, written under tmi-prefixed
 * keys.
 */
using Newtonsoft.Json;
using CYSANOR.UICorePortable.UIObjectModelEntities;


namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITopMenuItem : UIObjectModelItemBase
    {
        [JsonProperty(PropertyName = "tmi-c", NullValueHandling = NullValueHandling.Ignore)]
        public int? Count { get; set; }

        [JsonProperty(PropertyName = "tmi-ct", NullValueHandling = NullValueHandling.Ignore)]
        public string CountText { get; set; }

        /// <summary>
        /// ShowCount is a plain bool, so tmi-sc is always written, even when false.
        /// </summary>
        [JsonProperty(PropertyName = "tmi-sc", NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowCount { get; set; }
    }
}
