/*
 * Renders a left menu as a page picker that starts with an empty item list. Menu item strategies
 * rendered inside it find the picker in the container's children and append entries to its
 * DataSource. EndRender then fills the picker with the collected entries. Choosing an entry
 * navigates to its value through PageUrlChanged, but only while the picker is enabled.
 */
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.CustomControls;
using DalroVo.Models;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMILeftMenuStrategy : UIOMIContainerStrategy
    {
        public TORSATRAPicker ddlLeftMenu { get; set; }

        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            this.ddlLeftMenu = new TORSATRAPicker
            {
                Title = "Sayfa Seçin",
                Style = (Style)Application.Current.Resources["ddlDBFiltre"]
            };
            // The picker starts disabled, and the selection handler ignores changes while it is
            // disabled.
            this.ddlLeftMenu.IsEnabled = false;
            this.ddlLeftMenu.DataSource = new ListItemResponse();
            this.ddlLeftMenu.DataSource.Enabled = true;
            this.ddlLeftMenu.DataSource.ItemListe = new List<ListItem>();
            this.ddlLeftMenu.SelectedIndexChanged += this.ddlLeftMenu_SelectedIndexChanged;
            Container.Style = Util.GetStyle("slLeftMenuContainer");
            // The picker is added straight to Children because the menu item strategy finds it by
            // searching Container.Children for a TORSATRAPicker.
            Container.Children.Add(this.ddlLeftMenu);
            base.AddToFormControlsDict(uiomib, this.ddlLeftMenu, Container);
            return Container;
        }

        private void ddlLeftMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ddlLeftMenu.IsEnabled)
            {
                // The selected entry's value is the item's ActionController, or "" when that was
                // null. It is passed to PageUrlChanged with the flag set to true.
                string selectedValue = this.ddlLeftMenu.GetSelectedValue();
                this.ViewModel.PageUrlChanged(selectedValue, true);
            }
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            // Filling happens here because the child menu items have only been added to the data
            // source by this point.
            this.ddlLeftMenu.Fill(this.ddlLeftMenu.DataSource);
            base.EndRender(uiomib, Container);
        }
    }
}
