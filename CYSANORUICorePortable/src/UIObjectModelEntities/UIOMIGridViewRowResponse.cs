/*
 * One grid data row: its cells under cl, a row CSS class, a header title and a row GUID string.
 * Any null member is left out of the JSON, so a row with nothing set serializes to an empty
 * object.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    public class UIOMIGridViewRowResponse
    {
        [JsonProperty(PropertyName = "cl", NullValueHandling = NullValueHandling.Ignore)]
        public List<UIOMIGridViewCellResponse> CellList { get; set; }

        [JsonProperty(PropertyName = "rc", NullValueHandling = NullValueHandling.Ignore)]
        public string RowCssClass { get; set; }

        [JsonProperty(PropertyName = "ht", NullValueHandling = NullValueHandling.Ignore)]
        public string HeaderTitle { get; set; }

        [JsonProperty(PropertyName = "rg", NullValueHandling = NullValueHandling.Ignore)]
        public string RowGUID { get; set; }
    }
}
