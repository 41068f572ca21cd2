/*
 * Renders a breadcrumbs item on top of the container strategy. Base rendering runs first and may
 * supply a different layout, and that layout is what is returned.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIBreadCrumbsStrategy : UIOMIContainerStrategy
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            var uiombc = uiomib as UIOMIBreadCrumbs;
            // With no parent page response there is no breadcrumb data, so the container from base
            // rendering is returned as is.
            if (uiombc.ParentPageResponse == null) return Container;
            for (int i = 0; i < uiombc.ParentPageResponse.BreadCrumbsData.ItemList.Count; i++)
            {
            }
            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }
    }
}
