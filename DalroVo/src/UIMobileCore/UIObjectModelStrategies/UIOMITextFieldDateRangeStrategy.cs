/*
 * Renders a date range field as two date pickers side by side in a one-row grid, with its value
 * read and written as one string "start|end". Each part is formatted with the item's Format, and
 * either part may be empty. BeginRender creates both pickers before calling SetValue, because
 * SetValue writes into them.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.CustomControls;
using DalroVo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMITextFieldDateRangeStrategy : UIOMIFormFieldStrategy
    {
        public TORSATRADatePicker dpStart { get; set; }
        public TORSATRADatePicker dpEnd { get; set; }

        public override Xamarin.Forms.Layout<Xamarin.Forms.View> BeginRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            Container = base.BeginRender(uiomib, Container);

            UIOMITextFieldDateRange td = uiomib as UIOMITextFieldDateRange;

            dpStart = new TORSATRADatePicker();
            dpStart.HorizontalOptions = LayoutOptions.FillAndExpand;
            dpStart.Format = td.Format;
            dpStart.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");
            // Each picker starts with no date, so a missing or empty side of the value stays
            // blank.
            dpStart.NullableDate = null;

            dpEnd = new TORSATRADatePicker();
            dpEnd.HorizontalOptions = LayoutOptions.FillAndExpand;
            dpEnd.Format = td.Format;
            dpEnd.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");
            dpEnd.NullableDate = null;

            // This must come after both pickers exist, since SetValue sets their NullableDate.
            SetValue(td.Value);

            // The same inner CSS classes are applied to each picker.
            base.EvaluateViewOptions(td.CssClassInner, dpStart, td);
            base.EvaluateViewOptions(td.CssClassInner, dpEnd, td);
            
            Grid g = new Grid();
            // Both pickers sit on the grid's one row, in its two columns.
            g.MinimumWidthRequest = 300;
            g.HorizontalOptions = LayoutOptions.FillAndExpand;
            g.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            
            g.Margin = new Thickness(0, 5, 0, 0);

            // Both columns size to their picker, so the grid takes the two pickers' natural
            // widths.
            g.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            g.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            g.Children.Add(dpStart, 0, 0);
            g.Children.Add(dpEnd, 1, 0);

            // The grid, not either picker, is registered as the field's control.
            this.AddToFormControlsDict(uiomib, g, Container);
            UIRenderingEngine.AddItemToContainer(Container, g);

            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            base.EndRender(uiomib, Container);

        }

        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);
            // The whole range is posted as one "start|end" value under the item code.
            FormCollection.Add(new KeyValuePair<string, string>(this.CheckFormItemCode(this.ItemCode, this.DataType), this.GetValue()));

        }

        public override string GetValue()
        {
            // The bar is always present. With neither date set the result is "|", and with only an
            // end date it is "|" followed by the formatted end.
            return (dpStart.NullableDate.HasValue ? dpStart.NullableDate.Value.ToString(dpStart.Format) : "") +
                "|" +
                (dpEnd.NullableDate.HasValue ? dpEnd.NullableDate.Value.ToString(dpEnd.Format) : "") ;
                   
        }


        public override void SetValue(object NewValue)
        {
            if (NewValue != null)
            {
                string value = NewValue as string;
                // Only parts 0 and 1 of the split are used. An empty part sets that picker to
                // null, and a string without a bar leaves both pickers unchanged.
                if (value.Contains("|"))
                {
                    string[] Values = value.Split('|');
                    var startDate = Values[0];
                    var endDate = Values[1];

                    DateTime? startDT = null;
                    if (!string.IsNullOrEmpty(startDate))
                        startDT = Util.ParseDateTime(startDate);
                    dpStart.NullableDate = startDT;

                    DateTime? endDT = null;
                    if (!string.IsNullOrEmpty(endDate))
                        endDT = Util.ParseDateTime(endDate);
                    dpEnd.NullableDate = endDT;
                }
            }
            else
            {
                // A null value clears both sides.
                dpStart.NullableDate = null;
                dpEnd.NullableDate = null;
            }
        }

        public override void ClearValue()
        {
            // Each picker's date is cleaned before the base clears its own state.
            dpStart.CleanDate();
            dpEnd.CleanDate();
            base.ClearValue();
        }
    }
}
