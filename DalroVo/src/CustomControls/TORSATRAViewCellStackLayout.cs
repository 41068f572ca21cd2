/*
 * A stack layout that carries a list of ListViewItem values alongside its children.
 */
using DalroVo.Models;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRAViewCellStackLayout : StackLayout
    {
        public List<ListViewItem> ItemList { get; set; }
    }
}
