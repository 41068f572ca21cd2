using System.Collections.Generic;
using Xamarin.Forms;
using FFImageLoading.Forms;
using CYSANOR.UICorePortable.UIObjectModelEntities;

namespace DalroVo.Models
{
    /// <summary>
    /// Holds the layout a grid is drawn into, the server response it came from, and the rows built
    /// from that response.
    /// </summary>
    public class GridViewModel
    {
        public Layout<View> GridViewContainer { get; set; }
        public UIOMIGridViewResponse GridViewResponse { get; set; }
        public List<ListViewItem> ItemList { get; set; }
        /// <summary>
        /// The row list that has been put in reverse order, so drawing the same rows again does
        /// not turn them back.
        /// </summary>
        public List<UIOMIGridViewRowResponse> ReversedRowList { get; set; }
    }
}
