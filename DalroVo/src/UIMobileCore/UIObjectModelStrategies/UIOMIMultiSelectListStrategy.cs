/*
 * Renders a multi-select list item as a TORSATRAMultiSelect. It keeps the control and the item in
 * properties that every later member uses, so BeginRender must run first. An option starts
 * selected when it is flagged Selected, when its value equals the item's Value, or, on first
 * render only, when "AllSelected" is set. Selection changes run the "OnSelectedChangedMobile"
 * dynamic method. SetFormCollection posts the selected values. FillListItems reloads the options
 * from the server and refills the control.
 */
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using Newtonsoft.Json;
using DalroVo.Business;
using DalroVo.CustomControls;
using DalroVo.Models;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIMultiSelectListStrategy : UIOMIFormFieldStrategy
    {
        public string OnSelectedChanged = "";

        public TORSATRAMultiSelect ddl { get; set; }

        public UIOMIMultiSelectList sl { get; set; }

        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            this.sl = uiomib as UIOMIMultiSelectList;
            this.ddl = new TORSATRAMultiSelect();
            this.ddl.HorizontalOptions = LayoutOptions.FillAndExpand;
            this.ddl.DataSource = new ListItemResponse();
            this.ddl.DataSource.Enabled = true;
            this.ddl.DataSource.ItemListe = new List<ListItem>();
            // The multi-select gets the view model's page as its ContainerPage.
            this.ddl.ContainerPage = this.ViewModel.View;
            // AllSelected defaults to false when the key is absent.
            bool allSelected = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("AllSelected", this.sl.ItemSpecificParamsJSON) ?? false;
            for (int i = 0; i < this.sl.ListItems.Count; i++)
            {
                // A null ReadOnly becomes false and a null Code becomes "". The item's own Value
                // and AllSelected both force the option to be selected.
                this.ddl.DataSource.ItemListe.Add(new ListItem(this.sl.ListItems[i].Text, this.sl.ListItems[i].Value, this.sl.ListItems[i].Selected || this.sl.Value == this.sl.ListItems[i].Value || allSelected, null, this.sl.ListItems[i].ReadOnly ?? false, this.sl.ListItems[i].Code ?? ""));
            }
            this.ddl.SelectedChanged += this.ddl_SelectedChanged;
            this.OnSelectedChanged = UIObjectModelHelper.GetItemSpecificJSONValue<string>("OnSelectedChangedMobile", this.sl.ItemSpecificParamsJSON) ?? "";
            UIRenderingEngine.AddItemToContainer(Container, this.ddl);
            base.AddToFormControlsDict(uiomib, this.ddl, Container);
            return Container;
        }

        /// <summary>
        /// Lets other code run the selection-changed logic without a real selection event.
        /// </summary>
        public void SelectedIndexChanged()
        {
            ddl_SelectedChanged(ddl, new EventArgs());
        }

        private void ddl_SelectedChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(OnSelectedChanged))
            {
                // The control property is passed as the argument, not the event sender.
                base.CallDynamicMethod(OnSelectedChanged, ddl);
            }
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            // Filling waits until EndRender, after BeginRender has built the data source.
            this.ddl.Fill(this.ddl.DataSource);
            base.EndRender(uiomib, Container);
        }

        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);
            // Base fields are added first. An empty selection adds no key at all, rather than an
            // empty value.
            string selectedValues = this.ddl.GetSelectedValues();
            if (!string.IsNullOrEmpty(selectedValues))
            {
                FormCollection.Add(new KeyValuePair<string, string>(base.CheckFormItemCode(this.ItemCode, this.DataType), selectedValues));
            }
        }

        public override void SetValue(object NewValue)
        {
            // NewValue.ToString() throws when NewValue is null.
            this.ddl.SetSelectedValue(NewValue.ToString());
        }

        /// <summary>
        /// async void means callers can't await the reload or catch its exceptions.
        /// </summary>
        public override async void FillListItems(int ObjectModelItemID, int? ParentValue)
        {
            FillListFieldRequest request = new FillListFieldRequest
            {
                ObjectModelItemID = ObjectModelItemID,
                ParentValue = ParentValue
            };
            List<ListItem> res = await RequestManager.SendRequest<List<ListItem>>(null, "/common/fill-list-field", request, false, null, null, null, null, true);
            // A null response becomes an empty list. Reloaded options keep Selected and Value
            // matching but don't apply AllSelected.
            this.sl.ListItems = res ?? new List<ListItem>();
            // The option list is replaced, not appended to, so the previous options disappear
            // before Fill.
            this.ddl.DataSource.ItemListe = new List<ListItem>();
            for (int i = 0; i < this.sl.ListItems.Count; i++)
            {
                this.ddl.DataSource.ItemListe.Add(new ListItem(this.sl.ListItems[i].Text, this.sl.ListItems[i].Value, this.sl.ListItems[i].Selected || this.sl.Value == this.sl.ListItems[i].Value, null, this.sl.ListItems[i].ReadOnly ?? false, this.sl.ListItems[i].Code ?? ""));
            }
            this.ddl.Fill(this.ddl.DataSource);
        }
    }
}
