/*
 * Renders a list export button exactly as the button strategy does. BeginRender and EndRender only
 * call the base versions and add no controls, styles or handlers of their own.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.CustomControls;
using DalroVo.UIMobileCore.UIObjectModelStrategies;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIListExportButtonStrategy: UIOMIButtonStrategy
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }

    }
}
