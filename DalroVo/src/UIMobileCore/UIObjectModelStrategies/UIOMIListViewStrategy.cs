/*
 * Renders a list view item through the container strategy alone. BeginRender returns the container
 * produced by the base, and EndRender only delegates, so no list-specific controls or handlers are
 * added here.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using Newtonsoft.Json;
using DalroVo.Business;
using DalroVo.Models;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIListViewStrategy:UIOMIContainerStrategy
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            UIOMIListView uiTblList = uiomib as UIOMIListView;

            string cssClass = "listView lv" + uiTblList.Code + " " + uiTblList.CssClass;

            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }
    }
}
