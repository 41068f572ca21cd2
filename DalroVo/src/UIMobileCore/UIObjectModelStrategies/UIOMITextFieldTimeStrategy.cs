/*
 * Renders a time field as a nullable time picker and reports its value as "HH:mm" text.
 * BeginRender stores the picker in tp, which GetValue, SetFormCollection and ClearValue all read,
 * so it must run first.
 */
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.CustomControls;
using DalroVo.Library.MultiLanguage;
using DalroVo.Models;
using DalroVo.Views;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMITextFieldTimeStrategy : UIOMIFormFieldStrategy
    {
        public DalroVo.CustomControls.TORSATRATimePicker tp { get; set; }

        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);

            UIOMITextFieldTime tf = uiomib as UIOMITextFieldTime;

            tp = new DalroVo.CustomControls.TORSATRATimePicker()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Format = tf.Format ?? ""
            };

            // The picker starts with no time, and that stays unless the item carries a real value.
            tp.NullableTime = null;

            // Both an empty value and "--" mean no time. Anything else goes to TimeSpan.Parse, so
            // "14:30" becomes 14 hours 30 minutes, and text it cannot parse throws.
            if (!string.IsNullOrEmpty(tf.Value) && tf.Value != "--")
            {
                tp.NullableTime = TimeSpan.Parse(tf.Value);
            }

            tp.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");

            base.EvaluateViewOptions(tf.CssClassInner, tp, tf);

            this.AddToFormControlsDict(uiomib, tp, Container);

            UIRenderingEngine.AddItemToContainer(Container, tp);

            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }

        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);

            // The key comes from CheckFormItemCode; an empty time is still added, as an empty
            // string.
            FormCollection.Add(new KeyValuePair<string, string>(CheckFormItemCode(this.ItemCode, this.DataType), GetValue()));
        }

        public override string GetValue()
        {
            if (!tp.NullableTime.HasValue)
                return "";

            // Pads both parts to two digits and drops seconds and days: 9 h 5 min gives "09:05",
            // and 1.02:30 gives "02:30".
            return tp.NullableTime.Value.Hours.ToString("00") + ":" + tp.NullableTime.Value.Minutes.ToString("00");
        }

        public override void ClearValue()
        {
            tp.ClearTime();
            base.ClearValue();
        }
    }
}
