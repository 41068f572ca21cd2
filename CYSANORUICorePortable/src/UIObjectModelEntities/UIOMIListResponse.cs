using System.Collections.Generic;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    /// <summary>
    /// Response object for lists in general. Can be used when developing server side WebApi services. (List, and any responses that contains data lists.)
    /// </summary>
    public class UIOMIListResponse : UIObjectModelResponseBase
    {
        /// <summary>
        /// Total row count for entire table.
        /// </summary>
        public int TotalRowCount { get; set; }

        /// <summary>
        /// The constructor sets 0 explicitly, so paging on the client starts from zero unless the
        /// server sets another page.
        /// </summary>
        public int CurrentPage { get; set; }

        /// <summary>
        /// A public field, not a property; Newtonsoft.Json still serialises public fields, so it
        /// appears in the JSON like the other members.
        /// </summary>
        public List<UIOMIListRowResponse> RowList;

        /// <summary>
        /// Left null by the constructor, so clients must handle a list with no template for new
        /// rows.
        /// </summary>
        public UIOMIListRowResponse NewRowTemplate;

        /// <summary>
        /// Not set by the constructor; null means the list has no summary.
        /// </summary>
        public ListSummaryResponse ListSummary { get; set; }

        /// <summary>
        /// Gantt chart response. Optional. Can only be used when rendering list using "table-google" type.
        /// </summary>
        public GanttChartResponse GanttChartResponse { get; set; }

        /// <summary>
        /// Used when displaying list with paging request.
        /// </summary>
        public int? MatchingResultsCount { get; set; }

        /// <summary>
        /// Similar results count for list. It is the number of records that is not direct match but similar. It is only used when displaying text.
        /// </summary>
        public int? SimilarResultsCount { get; set; }

        /// <summary>
        /// Similar results link. It is the link that is used in results found text when displaying similar results.
        /// </summary>
        public string SimilarResultsLink { get; set; }

        /// <summary>
        /// Sort model code.
        /// </summary>
        public int? SortModelCode { get; set; }

        /// <summary>
        /// Sort direction.
        /// 1: Ascending,
        /// -1: Descending
        /// </summary>
        public int? SortDirection { get; set; }

        /// <summary>
        /// Determines reverse ordering when rendering list. This is used only when displaying chat messages sorted by 
        /// Activity.SendTime descending and when infinite scrolling direction is bottom-to-top. First message will be 
        /// at the bottom but rendering should be in descending order.
        /// </summary>
        public bool RenderInReverseOrder { get; set; }

        /// <summary>
        /// Used for enabling/disabling row numbers at data table.
        /// </summary>
        public bool ShowRowNumbers { get; set; }

        /// <summary>
        /// RowList starts empty so rows can be added without a null check; other members keep their
        /// defaults.
        /// </summary>
        public UIOMIListResponse()
        {
            CurrentPage = 0;
            // An empty list here serialises as [] rather than null.
            RowList = new List<UIOMIListRowResponse>();
        }
    }

    /// <summary>
    /// Child object for UIListResponse.
    /// </summary>
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptOut)]
    public class UIOMIListRowResponse : TORSATRADynamicObject
    {
        /// <summary>
        /// Css class for the whole row; header rows set it in their constructor.
        /// </summary>
        public string RowCssClass { get; set; }

        /// <summary>
        /// Way of rendering list as tree mode. This property indicates Identity key of this data row object.
        /// </summary>
        public int? RenderAsTreeObjectID { get; set; }

        /// <summary>
        /// String form of the row's tree identity, sent next to the int? RenderAsTreeObjectID.
        /// </summary>
        public string RenderAsTreeObjectIDStr { get; set; }

        /// <summary>
        /// Way of rendering list as tree mode. This property indicates tree level of this data row object.
        /// </summary>
        public int? RenderAsTreeLevel { get; set; }

        /// <summary>
        /// Way of rendering list as tree mode. This property indicates tree row index of this data row object.
        /// </summary>
        public int? RenderAsTreeRowIndex { get; set; }

        /// <summary>
        /// Determines if current node is a parent node. (Has child nodes). 
        /// </summary>
        public bool? RenderAsTreeHasChildren { get; set; }

        /// <summary>
        /// Determines if current node is collapsed (Children is displayed or not).
        /// Will not affect displaying childrens if IsParentCollapsed is true. First check the value of IsParentCollapsed.
        /// </summary>
        public bool? RenderAsTreeIsCollapsed { get; set; }

        /// <summary>
        /// Determines if current node should be visible or not.
        /// </summary>
        public bool? RenderAsTreeIsParentCollapsed { get; set; }
    }

    /// <summary>
    /// A group header row inside a grouped list; it is a row subclass, so it travels in RowList
    /// with ordinary rows.
    /// </summary>
    public class UIOMIListHeaderRowResponse : UIOMIListRowResponse
    {
        /// <summary>
        /// This is specifically used in rendering grouped lists. Each group can have its own header row with header title.
        /// </summary>
        public string HeaderTitle { get; set; }

        public UIOMIListHeaderRowResponse()
        {
            // Gives header rows a default css class; a caller can overwrite it after construction.
            RowCssClass = "gridView-header-row";
        }
    }

    /// <summary>
    /// StringValue may be a path into an object, such as a.b.c or a[4].b.c.
    /// </summary>
    public class UIOMIListResponseProp
    {
        /// <summary>
        /// Work can be done in objects
        /// 
        /// a.b.c
        /// a[4].b.c
        /// </summary>
        public string StringValue { get; set; }

        public string CssClass { get; set; }

        public bool Disabled { get; set; }

        public Dictionary<string, object> Params { get; set; }
    }
}
