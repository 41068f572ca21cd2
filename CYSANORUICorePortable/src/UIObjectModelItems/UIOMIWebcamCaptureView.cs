/*
 * Form field for webcam capture. It carries a capture width and height and a separate view width
 * and height, all as strings under short keys and dropped from the JSON when null.
 */
using Newtonsoft.Json;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIWebcamCaptureView : UIOMIFormField
    {
        [JsonProperty(PropertyName = "wcw", NullValueHandling = NullValueHandling.Ignore)]
        public string WebcamWidth { get; set; }

        [JsonProperty(PropertyName = "wch", NullValueHandling = NullValueHandling.Ignore)]
        public string WebcamHeight { get; set; }

        /// <summary>
        /// The view size uses vw and vh, the same keys UIOMIVideoView uses for its video size.
        /// </summary>
        [JsonProperty(PropertyName = "vw", NullValueHandling = NullValueHandling.Ignore)]
        public string ViewWidth { get; set; }

        [JsonProperty(PropertyName = "vh", NullValueHandling = NullValueHandling.Ignore)]
        public string ViewHeight { get; set; }
    }
}
