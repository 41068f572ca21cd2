/*
 * Paged list container with page size, current page and total row count under lv-prefixed keys.
 * All three are plain ints, so each is written even when zero.
 */
using Newtonsoft.Json;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIListView : UIOMIContainer
    {
        [JsonProperty(PropertyName = "lv-ps", NullValueHandling = NullValueHandling.Ignore)]
        public int PageSize { get; set; }

        [JsonProperty(PropertyName = "lv-cp", NullValueHandling = NullValueHandling.Ignore)]
        public int CurrentPage { get; set; }

        [JsonProperty(PropertyName = "lv-trc", NullValueHandling = NullValueHandling.Ignore)]
        public int TotalRowCount { get; set; }
    }
}
