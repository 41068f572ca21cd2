/*
 * Full grid payload sent as JSON under short keys. It carries two header lists, the data rows, a
 * row template, paging and sort state, an optional list summary and Gantt chart, and result
 * messages. The class builds nothing itself, so every list and child object stays null until a
 * caller sets it, and null members are omitted from the output.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    public class UIOMIGridViewResponse : UIObjectModelResponseBase
    {
        [JsonProperty(PropertyName = "hl", NullValueHandling = NullValueHandling.Ignore)]
        public List<UIOMIGridViewCellResponse> HeaderList { get; set; }

        [JsonProperty(PropertyName = "hl2", NullValueHandling = NullValueHandling.Ignore)]
        public List<UIOMIGridViewCellResponse> HeaderList2 { get; set; }

        [JsonProperty(PropertyName = "rl", NullValueHandling = NullValueHandling.Ignore)]
        public List<UIOMIGridViewRowResponse> RowList { get; set; }

        /// <summary>
        /// NewRowTemplate has the same row type as RowList entries, so it serializes with the same
        /// cl, rc, ht and rg keys.
        /// </summary>
        [JsonProperty(PropertyName = "nrt", NullValueHandling = NullValueHandling.Ignore)]
        public UIOMIGridViewRowResponse NewRowTemplate { get; set; }

        [JsonProperty(PropertyName = "lir", NullValueHandling = NullValueHandling.Ignore)]
        public ListItemResponse ListItemResponse { get; set; }

        /// <summary>
        /// TotalRowCount and CurrentPage are plain Int32, so Ignore never drops them. They are
        /// written even when 0, which is their value on a new instance.
        /// </summary>
        [JsonProperty(PropertyName = "trc", NullValueHandling = NullValueHandling.Ignore)]
        public Int32 TotalRowCount { get; set; }

        [JsonProperty(PropertyName = "cp", NullValueHandling = NullValueHandling.Ignore)]
        public Int32 CurrentPage { get; set; }

        [JsonProperty(PropertyName = "des", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "gvcc", NullValueHandling = NullValueHandling.Ignore)]
        public string GridViewContainerCode { get; set; }

        /// <summary>
        /// The nullable sort fields are omitted when unset, unlike the int paging fields above.
        /// </summary>
        [JsonProperty(PropertyName = "smc", NullValueHandling = NullValueHandling.Ignore)]
        public int? SortModelCode { get; set; }

        [JsonProperty(PropertyName = "sd", NullValueHandling = NullValueHandling.Ignore)]
        public int? SortDirection { get; set; }

        [JsonProperty(PropertyName = "ls", NullValueHandling = NullValueHandling.Ignore)]
        public ListSummaryResponse ListSummary { get; set; }

        [JsonProperty(PropertyName = "gc", NullValueHandling = NullValueHandling.Ignore)]
        public GanttChartResponse GanttChart { get; set; }

        [JsonProperty(PropertyName = "mrmsg", NullValueHandling = NullValueHandling.Ignore)]
        public string MatchingResultsMessage { get; set; }

        [JsonProperty(PropertyName = "srmsg", NullValueHandling = NullValueHandling.Ignore)]
        public string SimilarResultsMessage { get; set; }

        [JsonProperty(PropertyName = "srlnk", NullValueHandling = NullValueHandling.Ignore)]
        public string SimilarResultsLink { get; set; }

        /// <summary>
        /// RenderInReverseOrder and ShowRowNumbers are plain bools, so riro and srn are always
        /// written, as false when unset.
        /// </summary>
        [JsonProperty(PropertyName = "riro", NullValueHandling = NullValueHandling.Ignore)]
        public bool RenderInReverseOrder { get; set; }


        [JsonProperty(PropertyName = "srn", NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowRowNumbers { get; set; }

    }
}
