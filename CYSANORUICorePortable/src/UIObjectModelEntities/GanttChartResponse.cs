using System.Collections.Generic;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    /// <summary>
    /// Bars for a Gantt chart drawn over a list; each item places one bar by row and by start and
    /// end column plus a fractional offset.
    /// </summary>
    public class GanttChartResponse
    {
        /// <summary>
        /// NullValueHandling only drops the key when ItemList is null; the constructor sets an
        /// empty list, so "il" is written as [] unless a caller sets it to null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("il", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<GanttChartItemResponse> ItemList { get; set; }

        /// <summary>
        /// Starting with an empty list lets callers add items straight away without a null check.
        /// </summary>
        public GanttChartResponse()
        {
            ItemList = new List<GanttChartItemResponse>();
        }
    }

    /// <summary>
    /// A bar that starts at column 2 with offset 0.5 and ends at column 4 with offset 0.25 begins
    /// halfway into column 2 and stops a quarter of the way into column 4.
    /// </summary>
    public class GanttChartItemResponse
    {
        /// <summary>
        /// Row index for gantt chart item. In other words, this is like a Y position for gantt chart item.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ri", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int RowIndex { get; set; }

        /// <summary>
        /// Start column index for gantt chart item.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sci", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int StartColumnIndex { get; set; }

        /// <summary>
        /// Start column offset in PERCENTAGE for gantt chart item. Example value: 0.25 means %25.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sco", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double StartColumnOffset { get; set; }

        /// <summary>
        /// End column index for gantt chart item.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("eci", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int EndColumnIndex { get; set; }

        /// <summary>
        /// End column offset in PERCENTAGE for gantt chart item. Example value: 0.25 means %25.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("eco", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double EndColumnOffset { get; set; }

        /// <summary>
        /// Completion progress in PERCENTAGE for gantt chart item. Example value: 0.75 means %75.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("pper", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double ProgressPercentage { get; set; }

        /// <summary>
        /// Color string for gantt chart item. Value examples: "#f44336", "green_500".
        /// </summary>
        [Newtonsoft.Json.JsonProperty("col", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Color { get; set; }

        /// <summary>
        /// Css class for gantt chart item.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cls", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CssClass { get; set; }

        /// <summary>
        /// Color string for progress percentage region in gantt chart item. Value examples: "#f44336", "green_500".
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ppcol", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProgressPercentageColor { get; set; }

        /// <summary>
        /// Css class for progress percentage region in gantt chart item.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ppcls", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProgressPercentageCssClass { get; set; }
    }
}
