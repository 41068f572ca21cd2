/*
 * One entry of a grid list: its own cells, a header title and an optional nested grid response, so
 * a list can contain whole grids. Null members are dropped from the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    public class UIOMIGridViewListRowResponse
    {
        [JsonProperty(PropertyName = "cl", NullValueHandling = NullValueHandling.Ignore)]
        public List<UIOMIGridViewCellResponse> CellList { get; set; }

        [JsonProperty(PropertyName = "ht", NullValueHandling = NullValueHandling.Ignore)]
        public string HeaderTitle { get; set; }

        [JsonProperty(PropertyName = "gvr", NullValueHandling = NullValueHandling.Ignore)]
        public UIOMIGridViewResponse GridViewResponse { get; set; }
    }
}
