/*
 * Renders a file upload button field by letting the form-field base build the label and wrapper
 * layout, then composing a button class string. It returns the layout produced by the base render.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIFileUploadButtonStrategy : UIOMIFormFieldStrategy
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            UIOMIFileUploadButton ConcreteUIOMI = uiomib as UIOMIFileUploadButton;

            // The default is "btn-primary" when CssClassInner is empty. For example, an empty
            // inner class with an icon class set gives "btn btn-primary btn-icon-text".
            string buttonCss = "btn-primary";

            if (!string.IsNullOrEmpty(ConcreteUIOMI.CssClassInner))
            {
                buttonCss = ConcreteUIOMI.CssClassInner;
            }
            string config = "btn " + buttonCss;
            if (!string.IsNullOrEmpty(ConcreteUIOMI.IconCssClass))
            {
                config += " btn-icon-text";
            }

            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }
    }
}
