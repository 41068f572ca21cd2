/*
 * Keeps a form value in an invisible entry control so it travels with the form without being
 * shown. BeginRender creates the entry, seeds it from Value or else DefaultText, hides it and
 * registers it. GetValue and SetValue then read and write its text, so they need BeginRender to
 * have run first. When the form is collected, the value is appended under the key that
 * CheckFormItemCode builds from ItemCode and DataType.
 */
using CYSANOR.UICorePortable;
using CYSANOR.UICorePortable.UIObjectModelItems;
using Refractored.XamForms.PullToRefresh;
using SlideOverKit;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIHiddenFieldStrategy : UIOMIFormFieldStrategy
    {
        /// <summary>
        /// Created in BeginRender and null until then.
        /// </summary>
        public CustomControls.TORSATRAEntry hfe { get; set; }
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);

            UIOMIHiddenField uiomd = uiomib as UIOMIHiddenField;
            //hidden field inside a form and not visible
            hfe = new CustomControls.TORSATRAEntry();
            if (!string.IsNullOrEmpty(uiomd.Value))
            {
                hfe.Text = uiomd.Value;
                hfe.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");
            }
            else if (!string.IsNullOrEmpty(uiomd.DefaultText))
            {
                hfe.Text = uiomd.DefaultText;
                hfe.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");
            }
            hfe.IsVisible = false;
            UIRenderingEngine.AddItemToContainer(Container, hfe);
            AddToFormControlsDict(uiomib, hfe, Container);

            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }
        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {            
            base.SetFormCollection(FormCollection);
            // Appended after the base class has added its own entries.
            FormCollection.Add(new KeyValuePair<string, string>(CheckFormItemCode(ItemCode, DataType), GetValue()));
        }

        public override string GetValue()
        {
            return hfe.Text;
        }
        public override void SetValue(object NewValue)
        {
            // NewValue must be non-null, since ToString is called on it; e.g. an int 5 is stored
            // as "5".
            hfe.Text = NewValue.ToString();
        }

    }
}
