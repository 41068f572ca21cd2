using Newtonsoft.Json;
namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Form that posts its fields to its ActionController.
    /// </summary>
    public class UIOMIFormEditMode : UIOMIContainer
    {
        /// <summary>
        /// Posted back as hfResponseType.
        /// </summary>
        [JsonProperty(PropertyName = "fem-rt", NullValueHandling = NullValueHandling.Ignore)]
        public string ResponseType { get; set; }

        /// <summary>
        /// Milliseconds after a successful post at which the page reloads; null for never.
        /// </summary>
        [JsonProperty(PropertyName = "fem-rpapt", NullValueHandling = NullValueHandling.Ignore)]
        public int? RefreshPageAfterPostTimeout { get; set; }
    }
}
