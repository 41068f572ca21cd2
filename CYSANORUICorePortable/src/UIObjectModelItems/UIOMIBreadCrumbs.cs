using CYSANOR.UICorePortable.UIObjectModelEntities;
using Newtonsoft.Json;
namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Bread crumbs of the parent page.
    /// </summary>
    public class UIOMIBreadCrumbs : UIOMIContainer
    {
        [JsonProperty(PropertyName = "bc-ppr", NullValueHandling = NullValueHandling.Ignore)]
        public UIOMIPageResponse ParentPageResponse { get; set; }
    }
}
