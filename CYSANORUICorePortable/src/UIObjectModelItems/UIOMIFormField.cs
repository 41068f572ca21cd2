using Newtonsoft.Json;
namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Form field: a caption, its inner css classes and the controls it holds.
    /// </summary>
    public class UIOMIFormField : UIOMIContainer
    {
        [JsonProperty(PropertyName = "ff-lbl", NullValueHandling = NullValueHandling.Ignore)]
        public string Label { get; set; }

        /// <summary>
        /// One css class per child, separated by "|".
        /// </summary>
        [JsonProperty(PropertyName = "ff-ccss", NullValueHandling = NullValueHandling.Ignore)]
        public string ChildrenCssClass { get; set; }

        [JsonProperty(PropertyName = "ff-cssi", NullValueHandling = NullValueHandling.Ignore)]
        public string CssClassInner { get; set; }

        [JsonProperty(PropertyName = "ff-icss", NullValueHandling = NullValueHandling.Ignore)]
        public string IconCssClass { get; set; }

        /// <summary>
        /// A field is enabled unless the server says otherwise.
        /// </summary>
        [JsonProperty(PropertyName = "ff-en", NullValueHandling = NullValueHandling.Ignore)]
        public bool Enabled { get; set; } = true;
    }
}
