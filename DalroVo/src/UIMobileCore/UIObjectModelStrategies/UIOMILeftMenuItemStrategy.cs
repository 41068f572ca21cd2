using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using Newtonsoft.Json;
using DalroVo.Business;
using DalroVo.CustomControls;
using DalroVo.UIMobileCore;
using System.Linq;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    /// <summary>
    /// Adds one menu entry to the page picker created by UIOMILeftMenuStrategy. It does not render
    /// a view of its own.
    /// </summary>
    public class UIOMILeftMenuItemStrategy : UIOMIContainerStrategy
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            // The container must already hold a TORSATRAPicker, or this throws. Entries are only
            // collected here and are shown when the menu's EndRender calls Fill.
            UIOMILeftMenuItem uilmi = uiomib as UIOMILeftMenuItem;
            (Container.Children.Where(o => o is TORSATRAPicker).FirstOrDefault() as TORSATRAPicker).DataSource.ItemListe.Add(new ListItem(uilmi.DefaultText, uilmi.ActionController ?? "", uilmi.Selected));
            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }
    }
}
