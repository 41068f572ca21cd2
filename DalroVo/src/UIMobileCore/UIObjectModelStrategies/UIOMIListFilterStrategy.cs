/*
 * Renders a list filter item through the container strategy alone. BeginRender returns the
 * container produced by the base, and EndRender only delegates, so no filter-specific controls are
 * added.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIListFilterStrategy:UIOMIContainerStrategy
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            UIOMIListFilter uitbllistfilter = uiomib as UIOMIListFilter;

            string cssClass = "list-filter " + uitbllistfilter.CssClass;

            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }
    }
}
