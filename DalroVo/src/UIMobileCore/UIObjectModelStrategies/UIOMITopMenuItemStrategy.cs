using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.CustomControls;
using DalroVo.Library.MultiLanguage;
using DalroVo.Models;
using DalroVo.Views;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    /// <summary>
    /// Adds one page entry to the top-menu picker already placed in the container, without building
    /// a container of its own.
    /// </summary>
    public class UIOMITopMenuItemStrategy : UIOMIContainerStrategy
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            UIOMITopMenuItem tmi = uiomib as UIOMITopMenuItem;
            // Expects the top-menu strategy to have added its TORSATRAPicker to this container first;
            // if there is none, ddlTopMenu is null and the Add call throws.
            var ddlTopMenu = Container.Children.Where(o => (o as TORSATRAPicker) != null).FirstOrDefault() as TORSATRAPicker;
            // The entry's value is the ActionController the menu navigates to, with null stored as
            // an empty string.
            ddlTopMenu.DataSource.ItemListe.Add(new ListItem(tmi.DefaultText, tmi.ActionController ?? "", tmi.Selected));
            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }
    }
}
