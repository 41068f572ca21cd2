/*
 * Describes one grid cell as JSON under short keys: display texts, raw values, styling, width,
 * span, sort code and item id. Any null member is left out of the output. A cell can hold child
 * cells in CellList, so this one type serves the header lists, the row cells and cells nested
 * inside other cells.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    public class UIOMIGridViewCellResponse
    {
        [JsonProperty(PropertyName = "t", NullValueHandling = NullValueHandling.Ignore)]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "t2", NullValueHandling = NullValueHandling.Ignore)]
        public string Text2 { get; set; }

        [JsonProperty(PropertyName = "v", NullValueHandling = NullValueHandling.Ignore)]
        public object Value { get; set; }

        [JsonProperty(PropertyName = "v2", NullValueHandling = NullValueHandling.Ignore)]
        public object Value2 { get; set; }

        [JsonProperty(PropertyName = "cd", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "c", NullValueHandling = NullValueHandling.Ignore)]
        public string CssClass { get; set; }

        [JsonProperty(PropertyName = "ic", NullValueHandling = NullValueHandling.Ignore)]
        public string InnerCssClass { get; set; }

        [JsonProperty(PropertyName = "w", NullValueHandling = NullValueHandling.Ignore)]
        public string Width { get; set; }

        [JsonProperty(PropertyName = "ct", NullValueHandling = NullValueHandling.Ignore)]
        public string CellType { get; set; }

        [JsonProperty(PropertyName = "mci", NullValueHandling = NullValueHandling.Ignore)]
        public int? MultiColumnIndex { get; set; }

		/// <summary>
		/// Disabled is an int? rather than a bool, so dsb is written as a number, or is left out
		/// when null.
		/// </summary>
		[JsonProperty(PropertyName = "dsb", NullValueHandling = NullValueHandling.Ignore)]
        public int? Disabled { get; set; }

        /// <summary>
        /// CellParams holds any objects, while CellParamsGeneric below holds only strings. Each is
        /// omitted when null.
        /// </summary>
        [JsonProperty(PropertyName = "cp", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, object> CellParams { get; set; }

        [JsonProperty(PropertyName = "cpg", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, string> CellParamsGeneric { get; set; }

        [JsonProperty(PropertyName = "cs", NullValueHandling = NullValueHandling.Ignore)]
        public int? ColSpan { get; set; }

        /// <summary>
        /// Each child cell is serialized the same way, with the same short keys, to any depth.
        /// </summary>
        [JsonProperty(PropertyName = "cl", NullValueHandling = NullValueHandling.Ignore)]
        public List<UIOMIGridViewCellResponse> CellList { get; set; }

        [JsonProperty(PropertyName = "smc", NullValueHandling = NullValueHandling.Ignore)]
        public int? SortModelCode { get; set; }

        [JsonProperty(PropertyName = "omiid", NullValueHandling = NullValueHandling.Ignore)]
        public int? ObjectModelItemID { get; set; }

        public UIOMIGridViewCellResponse()
        {
            // Every new cell starts with CellType set to GridViewColumn, so ct appears in the JSON
            // unless a caller sets it to null.
            CellType = "GridViewColumn";
        }
    }
}
