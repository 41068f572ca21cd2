/*
 * Container describing a video element: width and height as strings, plus flags for controls and
 * autoplay. The size strings are dropped when null, but the two plain bools are always written as
 * c and ap, even when false.
 */
using Newtonsoft.Json;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIVideoView : UIOMIContainer
    {
        [JsonProperty(PropertyName = "vw", NullValueHandling = NullValueHandling.Ignore)]
        public string VideoWidth { get; set; }

        [JsonProperty(PropertyName = "vh", NullValueHandling = NullValueHandling.Ignore)]
        public string VideoHeight { get; set; }

        [JsonProperty(PropertyName = "c", NullValueHandling = NullValueHandling.Ignore)]
        public bool Controls { get; set; }

        [JsonProperty(PropertyName = "ap", NullValueHandling = NullValueHandling.Ignore)]
        public bool AutoPlay { get; set; }
    }
}
