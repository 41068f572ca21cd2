using Newtonsoft.Json;
namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Item that holds other items.
    /// </summary>
    public class UIOMIContainer : UIObjectModelItemBase
    {
        /// <summary>
        /// Null draws the outer wrapper, as true does.
        /// </summary>
        [JsonProperty(PropertyName = "roh", NullValueHandling = NullValueHandling.Ignore)]
        public bool? RenderOuterHtml { get; set; }
    }
}
