/*
 * Models one list entry as an ordered list of rows. Each row keeps its value in one of several
 * typed slots, alongside display and form settings. GetValueAsString turns whichever slot is
 * filled into a single string, so callers need not know the row's type.
 */
using System;
using System.Collections.Generic;

namespace DalroVo.Models
{
    public class ListViewItem
    {
        public List<ListViewItemRow> ItemRowList { get; set; }
        public int Index { get; set; }

        /// <summary>
        /// Creates the row list up front, so rows can be added to a new item without a null check.
        /// </summary>
        public ListViewItem()
        {
            ItemRowList = new List<ListViewItemRow>();
        }
    }

    public class ListViewItemRow
    {
        public string Title { get; set; }
        public string ID { get; set; }
        public string Code { get; set; }
        public string Value { get; set; }
        public string Value2 { get; set; }
        public DateTime? ValueDateTime { get; set; }
        public Boolean? ValueBool { get; set; }
        public double? WidthRequest { get; set; }
        public TimeSpan? ValueTimeSpan { get; set; }
        public bool IsVisible { get; set; }
        public string CellType { get; set; }
        public string ItemType { get; set; }
        public string Format { get; set; }
        public string Icon { get; set; }
        public Xamarin.Forms.Style Style { get; set; }
        public Xamarin.Forms.Color BackgroundColor { get; set; }
        public Xamarin.Forms.TextType LabelTextType { get; set; }
        public string StyleName { get; set; }
        public Xamarin.Forms.LayoutOptions HorizontalOptions { get; set; }
        public Dictionary<string, object> CellParams { get; set; }
        public bool IsFormField { get; set; }
        public bool IsEnabled { get; set; }
        public bool ShowDataSourceDetail { get; set; }
        public string DataSourceDetailID { get; set; }
        public string DataSourceParentObjectID { get; set; }

        /// <summary>
        /// Checks the slots in a fixed order (date, time span, bool, then text) and returns the
        /// first one set, so a row with both a date and text yields the date. A time span gives
        /// hours and minutes only, so 1 day 2 h 5 min gives "02:05". A bool gives "1" or "0", and
        /// empty text with all other slots null gives null.
        /// </summary>
        public string GetValueAsString()
        {
            if (ValueDateTime != null)
                return ValueDateTime.Value.ToString(Format);

            if (ValueTimeSpan != null)
                return ValueTimeSpan.Value.Hours.ToString().PadLeft(2, '0') + ":" + ValueTimeSpan.Value.Minutes.ToString().PadLeft(2, '0');

            if (ValueBool != null)
            {
                if (ValueBool.Value == false)
                    return "0";
                return "1";
            }

            if (!String.IsNullOrEmpty(Value))
                return Value;

            return null;
        }

    }
}
