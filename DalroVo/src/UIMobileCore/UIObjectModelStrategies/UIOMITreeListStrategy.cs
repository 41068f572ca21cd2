/*
 * Renders a list item as a picker that drives other lists which depend on it. BeginRender marks an
 * entry as selected from either its own flag or the item's stored value, and reads an optional
 * dynamic-method name. A selection change calls that method and asks each form item whose
 * ParentItemCode equals this list's code to reload its list, passing the selected value as an
 * integer parent. FillListItems reloads this list from the server and repeats the same cascade for
 * its own dependent lists.
 */
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable;
using CYSANOR.UICorePortable.UIObjectModelItems;
using Newtonsoft.Json;
using DalroVo.CustomControls;
using DalroVo.Library.MultiLanguage;
using DalroVo.Models;
using DalroVo.Views;
using System;
using System.Collections.Generic;
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMITreeListStrategy : UIOMIFormFieldStrategy
    {
        public DalroVo.CustomControls.TORSATRAPicker ddl { get; set; }
        public UIOMITreeList sl { get; set; }

        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);

            sl = uiomib as UIOMITreeList;
            ddl = new DalroVo.CustomControls.TORSATRAPicker() { Title = ML.GetText("Secin"), Style = (Style)Application.Current.Resources["ddlDBFiltre"] };
            ddl.HorizontalOptions = LayoutOptions.FillAndExpand;
            ddl.DataSource = new ListItemResponse();
            ddl.DataSource.Enabled = true;
            ddl.DataSource.ItemListe = new List<ListItem>();

            for (int i = 0; i < sl.ListItems.Count; i++)
            {
                // An entry is selected if it is flagged as selected or if its value equals the
                // item's stored value, so more than one entry can qualify.
                bool selected = sl.ListItems[i].Selected || sl.Value == sl.ListItems[i].Value;
                ddl.DataSource.ItemListe.Add(new ListItem(sl.ListItems[i].Text, sl.ListItems[i].Value, selected, null, sl.ListItems[i].ReadOnly ?? false, sl.ListItems[i].Code ?? ""));
            }
            ddl.SelectedIndexChanged += ddl_SelectedIndexChanged;
            // The name of a method called on every selection change; empty means none is
            // configured.
            OnSelectedChanged = UIObjectModelHelper.GetItemSpecificJSONValue<string>("OnSelectedChangedMobile", sl.ItemSpecificParamsJSON) ?? "";
            UIRenderingEngine.AddItemToContainer(Container, ddl);

            this.AddToFormControlsDict(uiomib, ddl, Container);

            return Container;
        }

        public string OnSelectedChanged = "";

        /// <summary>
        /// Lets other code rerun the dependent-list refresh and visibility checks without a UI
        /// event.
        /// </summary>
        public void SelectedIndexChanged()
        {
            this.ddl_SelectedIndexChanged(this.ddl, new EventArgs());
        }

        private void ddl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The dynamic method runs first, before any dependent list is reloaded.
            if (!string.IsNullOrEmpty(OnSelectedChanged))
            {
                var selectedItem = ddl.GetSelectedItem();
                CallDynamicMethod(OnSelectedChanged, selectedItem);
            }

            foreach (var item in this.ViewModel.FormItemsDict)
            {
                UIObjectModelItemBase uiomib = item.Value;

                // Only direct children of this list are reloaded here; their own FillListItems
                // passes the refresh further down.
                if (uiomib != null && uiomib.ParentItemCode == sl.Code)
                {
                    var selectedItem = ddl.GetSelectedItem();
                    int? ParentValue = null;
                    // No selection or an empty value sends a null parent. Any other value must be
                    // numeric, because int.Parse throws on text such as "A1".
                    if (selectedItem != null && !string.IsNullOrEmpty(selectedItem.Value))
                    {
                        ParentValue = int.Parse(selectedItem.Value);
                    }

                    // Looks up the child's strategy by code; a strategy that is not a form-field
                    // strategy is skipped.
                    UIObjectModelItemStrategyBase uiomistrategy = ViewModel.FormStrategiesDict[uiomib.Code];
                    if (uiomistrategy is UIOMIFormFieldStrategy)
                    {

                        (uiomistrategy as UIOMIFormFieldStrategy).FillListItems(uiomib.DBID, ParentValue);
                    }
                }
            }

            // Visibility rules are checked again after every selection change, even when no
            // children were reloaded.
            ViewModel.CheckVisibilityConditions();
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            ddl.Fill(ddl.DataSource);
            base.EndRender(uiomib, Container);
        }

        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);
            string Value = GetValue();
            // Unlike the text field, an empty selection adds no key to the form collection.
            if (!string.IsNullOrEmpty(Value))
            {
                FormCollection.Add(new KeyValuePair<string, string>(CheckFormItemCode(this.ItemCode, this.DataType), Value));
            }
        }


        public override string GetValue()
        {
            return ddl.GetSelectedValue();
        }


        public override void SetValue(object NewValue)
        {
            // NewValue must not be null, since it is converted with ToString before the selection
            // is set.
            ddl.SetSelectedValue(NewValue.ToString());
        }

        public override async void FillListItems(int ObjectModelItemID, int? ParentValue)
        {
            FillListFieldRequest request = new FillListFieldRequest() { ObjectModelItemID = ObjectModelItemID, ParentValue = ParentValue };
            // Posts the item ID and parent value to "/common/fill-list-field" and awaits the list.
            // The method is async void, so callers cannot wait for the reload to finish.
            var response = await DalroVo.Business.RequestManager.SendRequest<List<ListItem>>(null, "/common/fill-list-field", request);

            // Overwrites the items with the server response; a response with no list leaves the
            // list empty.
            sl.ListItems = response ?? new List<ListItem>();
            ddl.DataSource.ItemListe = new List<ListItem>();
            for (int i = 0; i < sl.ListItems.Count; i++)
            {
                // Applies the same selection rule as BeginRender, so the stored value stays
                // selected if it appears in the new list.
                bool selected = sl.ListItems[i].Selected || sl.Value == sl.ListItems[i].Value;
                ddl.DataSource.ItemListe.Add(new ListItem(sl.ListItems[i].Text, sl.ListItems[i].Value, selected, null, sl.ListItems[i].ReadOnly ?? false, sl.ListItems[i].Code ?? ""));
            }
            ddl.Fill(ddl.DataSource);
            // Passes nulls because the handler reads ddl rather than sender; this cascades the
            // reload to this list's own children.
            ddl_SelectedIndexChanged(null, null);
        }
    }
}
