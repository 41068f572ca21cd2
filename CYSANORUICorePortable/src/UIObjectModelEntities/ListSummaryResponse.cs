/*
 * Data holders for a list summary sent as JSON. The response writes its column count and item list
 * under short keys, and keeps its Excel layout options out of the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using CYSANOR.UICorePortable.UIObjectModelItems.Types;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    public class ListSummaryResponse
    {

        /// <summary>
        /// ColumnCount is a non-nullable int, so Ignore never drops it and cc is written even when
        /// 0.
        /// </summary>
        [JsonProperty(PropertyName = "cc", NullValueHandling = NullValueHandling.Ignore)]
        public int ColumnCount { get; set; }

        [JsonIgnore]
        public ListSummaryExcelRenderOptions ExcelRenderOptions { get; set; }
        /// <summary>
        /// This has no JsonProperty or JsonIgnore attribute, so Newtonsoft writes it under its own
        /// name.
        /// </summary>
        public bool RenderToExcel { get; set; }

        [JsonProperty(PropertyName = "il", NullValueHandling = NullValueHandling.Ignore)]
        public List<ListSummaryItemResponse> ItemList { get; set; }

        public ListSummaryResponse()
        {
            // The list starts empty, so callers can add items without a null check.
            ItemList = new List<ListSummaryItemResponse>();
        }
    }

    public class ListSummaryExcelRenderOptions
    {
        public Int32 HeaderStartRow { get; set; }
        public Int32 HeaderStartCol { get; set; }
        public Int32 ValueStartRow { get; set; }
        public Int32 ValueStartCol { get; set; }

        public EnmUILayoutTypes Layout { get; set; }
    }

}
