/*
 * Builds a page-switching drop-down for a top menu. BeginRender creates a disabled picker with an
 * empty item list and adds it straight to the container's children. Each UIOMITopMenuItemStrategy
 * then finds that picker there and appends its own item, using the action controller as the item's
 * value. EndRender fills the picker from the collected list. A selection passes the chosen
 * controller to ViewModel.PageUrlChanged.
 */
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.CustomControls;
using DalroVo.Library.MultiLanguage;
using DalroVo.Models;
using DalroVo.Views;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMITopMenuStrategy : UIOMIContainerStrategy
    {
        public DalroVo.CustomControls.TORSATRAPicker ddlTopMenu { get; set; }

        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);

            ddlTopMenu = new DalroVo.CustomControls.TORSATRAPicker() { Title = ML.GetText("SayfaSecin"), Style = (Style)Application.Current.Resources["ddlDBFiltre"] };
            // Starts disabled; the selection handler ignores every change until something enables
            // the picker.
            ddlTopMenu.IsEnabled = false;
            ddlTopMenu.DataSource = new ListItemResponse();
            ddlTopMenu.DataSource.Enabled = true;
            ddlTopMenu.DataSource.ItemListe = new List<ListItem>();
            ddlTopMenu.SelectedIndexChanged += ddlTopMenu_SelectedIndexChanged;

            Container.Style = Models.Util.GetStyle("slTopMenuContainer");
            // Added with Children.Add so the item strategies can find it when they search this
            // container's children for a TORSATRAPicker.
            Container.Children.Add(this.ddlTopMenu);

            this.AddToFormControlsDict(uiomib, ddlTopMenu, Container);

            return Container;
        }

        private void ddlTopMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ddlTopMenu.IsEnabled)
            {
                // The selected value is the action controller of the chosen menu item, or empty
                // when the item had none.
                string ActionController = ddlTopMenu.GetSelectedValue();
                ViewModel.PageUrlChanged(ActionController, true);
            }
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            // Runs after the item strategies have added their entries, so the picker shows every
            // menu item at once.
            ddlTopMenu.Fill(ddlTopMenu.DataSource);
            base.EndRender(uiomib, Container);
        }
    }
}
