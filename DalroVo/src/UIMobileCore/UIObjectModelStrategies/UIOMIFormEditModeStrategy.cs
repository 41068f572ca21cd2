/*
 * Renders the edit-mode form area exactly like a container, returning the base's inner layout
 * unchanged and leaving EndRender entirely to the base.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIFormEditModeStrategy : UIOMIContainerStrategy
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container= base.BeginRender(uiomib, Container);




            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }
    }
}
