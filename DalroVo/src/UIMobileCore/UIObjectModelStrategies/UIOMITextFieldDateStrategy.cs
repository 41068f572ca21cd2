/*
 * Renders a single date field as one nullable date picker. It is seeded from the item's Value at
 * render and posted as the date formatted with the item's Format, or as an empty string when no
 * date is chosen.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.CustomControls;
using DalroVo.Models;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMITextFieldDateStrategy : UIOMIFormFieldStrategy
    {
        public TORSATRADatePicker dp { get; set; }

        public override Xamarin.Forms.Layout<Xamarin.Forms.View> BeginRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            Container = base.BeginRender(uiomib, Container);

            UIOMITextFieldDate td = uiomib as UIOMITextFieldDate;

            dp = new TORSATRADatePicker();
            dp.HorizontalOptions = LayoutOptions.FillAndExpand;
            dp.Format = td.Format;
            dp.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");
            dp.NullableDate = null;

            // An empty Value leaves the picker blank. Otherwise the text is parsed with
            // Util.ParseDateTime.
            if (!string.IsNullOrEmpty(td.Value))
            {
                DateTime d = Util.ParseDateTime(td.Value);
                dp.NullableDate = d;
            }

            base.EvaluateViewOptions(td.CssClassInner, dp, td);
            
            this.AddToFormControlsDict(uiomib, dp, Container);
            UIRenderingEngine.AddItemToContainer(Container, dp);

            return Container;
        }
          
        public override void EndRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            base.EndRender(uiomib, Container);
        }
        
        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);
            FormCollection.Add(new KeyValuePair<string, string>(this.CheckFormItemCode(this.ItemCode, this.DataType), this.GetValue()));

        }

        public override string GetValue()
        {
            // A blank picker posts an empty string rather than a formatted date.
            if (dp.NullableDate == null)
                return "";
            return dp.NullableDate.Value.ToString(dp.Format);
        }
        
        public override void SetValue(object NewValue)
        {
        }

        public override void ClearValue()
        {
            // Cleans the picker's date and then resets the base state.
            dp.CleanDate();
            base.ClearValue();
        }
    }
}
