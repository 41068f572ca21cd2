/*
 * Renders a header item as one label appended to the container returned by the base container
 * strategy, then registers that label as the item's form control. The text comes from Value,
 * falling back to DefaultText. When both are empty the label stays blank and keeps the font size
 * from the lblHeader style, since the header size is applied only together with text. EndRender
 * adds nothing beyond the base class.
 */
using CYSANOR.UICorePortable;
using CYSANOR.UICorePortable.UIObjectModelItems;
using Refractored.XamForms.PullToRefresh;
using SlideOverKit;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIHeaderStrategy : UIOMIContainerStrategy
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);

            UIOMIHeader uiomd = uiomib as UIOMIHeader;            
            Label lblHeader = new Label();
            lblHeader.Style = Models.Util.GetStyle("lblHeader");
            if (!string.IsNullOrEmpty(uiomd.Value))
            {
                lblHeader.Text = uiomd.Value;
                lblHeader.FontSize = UIObjectModelHelper.GetFontSize("DefaultHeaderSize");
            }
            else if (!string.IsNullOrEmpty(uiomd.DefaultText))
            {
                lblHeader.Text = uiomd.DefaultText;
                lblHeader.FontSize = UIObjectModelHelper.GetFontSize("DefaultHeaderSize");
            }
            Container.Children.Add(lblHeader);

            AddToFormControlsDict(uiomib, lblHeader, Container);

            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }
    }
}
