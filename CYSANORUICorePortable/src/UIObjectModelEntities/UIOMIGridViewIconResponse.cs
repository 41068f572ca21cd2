/*
 * Icon or button description for a grid, serialized under short keys for its CSS classes, icon,
 * link, code, tooltip and placement. Every member is a string, and any null one is left out of the
 * JSON.
 */
using CYSANOR.UICorePortable.UIObjectModelEntities;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    public class UIOMIGridViewIconResponse
    {
        [JsonProperty(PropertyName = "css", NullValueHandling = NullValueHandling.Ignore)]
        public string CssClass { get; set; }

        [JsonProperty(PropertyName = "btnCss", NullValueHandling = NullValueHandling.Ignore)]
        public string BtnCssClass { get; set; }

        [JsonProperty(PropertyName = "btnIcon", NullValueHandling = NullValueHandling.Ignore)]
        public string BtnIcon { get; set; }

        [JsonProperty(PropertyName = "btnHref", NullValueHandling = NullValueHandling.Ignore)]
        public string BtnHref { get; set; }

        [JsonProperty(PropertyName = "code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "tt", NullValueHandling = NullValueHandling.Ignore)]
        public string ToolTip { get; set; }

        /// <summary>
        /// The value is written as given; no set of allowed values is checked here.
        /// </summary>
        [JsonProperty(PropertyName = "plc", NullValueHandling = NullValueHandling.Ignore)]
        public string Placement { get; set; }
    }
}
