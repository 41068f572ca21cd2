/*
 * Renders a select-list item as a picker, fills it from the item's list entries, and supports
 * cascading lists. When the selection changes, every form item whose parent code equals this
 * list's code is asked to reload its entries for the newly chosen value. Reloading fetches entries
 * from the server, refills the picker and then runs the change handler again, so a chain of
 * dependent lists updates step by step. An optional mobile handler named in the item's specific
 * parameters is called with the selected entry, and visibility conditions are re-checked after
 * each change.
 */
using System;
using System.Collections.Generic;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.CustomControls;
using DalroVo.Library.MultiLanguage;
using DalroVo.Models;
using Newtonsoft.Json;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using Plugin.Geolocator;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.SimpleAudioPlayer;
using Refractored.XamForms.PullToRefresh;
using Stormlion.ImageCropper;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMISelectListStrategy : UIOMIFormFieldStrategy
    {
        public TORSATRAPicker ddl { get; set; }
        public UIOMISelectList sl { get; set; }
        /// <summary>
        /// Holds the name of the dynamic method to call on a selection change, read from the
        /// "OnSelectedChangedMobile" parameter in BeginRender; an empty value means no method is
        /// called.
        /// </summary>
        public string OnSelectedChanged = "";
        public override Xamarin.Forms.Layout<Xamarin.Forms.View> BeginRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            sl = uiomib as UIOMISelectList;
            // Control erklaerung der ddl
            //----------------------------
            ddl = new TORSATRAPicker
            {
                Title = ML.GetText("Secin"),
                Style = Application.Current.Resources["ddlDBFiltre"] as Style
            };
            ddl.HorizontalOptions = LayoutOptions.FillAndExpand;

            ddl.DataSource = new ListItemResponse();
            ddl.DataSource.Enabled = true;
            ddl.DataSource.ItemListe = new List<ListItem>();
            for (int i = 0; i < sl.ListItems.Count; i++)
            {
                // An entry starts selected when it is flagged Selected or when its value equals
                // the list item's Value.
                bool bSelected = sl.ListItems[i].Selected || sl.Value == sl.ListItems[i].Value ? true : false;
                ddl.DataSource.ItemListe.Add(new ListItem(sl.ListItems[i].Text, sl.ListItems[i].Value, bSelected, null, sl.ListItems[i].ReadOnly ?? false, sl.ListItems[i].Code ?? ""));
            }
            ddl.SelectedIndexChanged += ddl_SelectedIndexChanged;
            OnSelectedChanged = UIObjectModelHelper.GetItemSpecificJSONValue<string>("OnSelectedChangedMobile", sl.ItemSpecificParamsJSON) ?? "";
            UIRenderingEngine.AddItemToContainer(Container, ddl);
            AddToFormControlsDict(uiomib, ddl, Container);
            return Container;
        }



        /// <summary>
        /// Lets other code run the same change logic as a user selection, including the cascading
        /// reloads and the visibility checks.
        /// </summary>
        public void SelectedIndexChanged()
        {
            ddl_SelectedIndexChanged(ddl, new EventArgs());
        }
        private void ddl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(OnSelectedChanged))
            {
                ListItem SelectedItem = ddl.GetSelectedItem();
                CallDynamicMethod(OnSelectedChanged, SelectedItem);
            }
            foreach (var item in ViewModel.FormItemsDict)
            {
                UIObjectModelItemBase TemplateItem = item.Value;
                if (TemplateItem != null)
                {
                    if (TemplateItem.ParentItemCode == sl.Code)
                    {
                        // The selected value is parsed as an integer parent value, so "7" becomes
                        // 7 for the child's reload. No selection, or an empty value, reloads the
                        // child with a null parent value.
                        ListItem LI = ddl.GetSelectedItem();
                        int? SelectedTriggerValue = null;
                        if (LI != null && !String.IsNullOrEmpty(LI.Value))
                        {
                            SelectedTriggerValue = Int32.Parse(LI.Value);
                        }

                        UIObjectModelItemStrategyBase CurrentUIOMIS = ViewModel.FormStrategiesDict[TemplateItem.Code];
                        // Only child items rendered by a form-field strategy can reload their
                        // entries; a child with any other strategy is skipped.
                        if (CurrentUIOMIS is UIOMIFormFieldStrategy)
                            (CurrentUIOMIS as UIOMIFormFieldStrategy).FillListItems(TemplateItem.DBID, SelectedTriggerValue);
                        else
                            continue;
                    }
                }
            }
            ViewModel.CheckVisibilityConditions();
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            // The entries built in BeginRender sit in DataSource, but the picker shows them only
            // after this Fill call.
            ddl.Fill(ddl.DataSource);

            base.EndRender(uiomib, Container);

        }
        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);
            string ddlValue = GetValue();
            // An empty selected value leaves the key out of the form.
            if (!String.IsNullOrEmpty(ddlValue))
            {
                FormCollection.Add(new KeyValuePair<string, string>(CheckFormItemCode(ItemCode, DataType), ddlValue));
            }
        }
        public override string GetValue()
        {
            return ddl.GetSelectedValue();
        }
        public override void SetValue(object NewValue)
        {
            ddl.SetSelectedValue(NewValue.ToString());
        }
        public override async void FillListItems(int ObjectModelItemID, int? ParentValue)
        {
            FillListFieldRequest request = new FillListFieldRequest();
            request.ObjectModelItemID = ObjectModelItemID;
            request.ParentValue = ParentValue;
            // Asks the "/common/fill-list-field" endpoint for the entries of the item with the
            // given ID under the given parent value; a null reply is treated as an empty list.
            List<ListItem> lstLI = await Business.RequestManager.SendRequest<List<ListItem>>(null, "/common/fill-list-field", request, false, null, null, null, null, true);
            sl.ListItems = lstLI ?? new List<ListItem>();
            ddl.DataSource.ItemListe = new List<ListItem>();
            for (int i = 0; i < sl.ListItems.Count; i++)
            {
                bool bSelected = sl.ListItems[i].Selected || sl.Value == sl.ListItems[i].Value ? true : false;
                ddl.DataSource.ItemListe.Add(new ListItem(sl.ListItems[i].Text, sl.ListItems[i].Value, bSelected, null, sl.ListItems[i].ReadOnly ?? false, sl.ListItems[i].Code ?? ""));
            }
            ddl.Fill(ddl.DataSource);
            // Running the change handler after the refill passes the new selection on to this
            // list's own children and re-checks visibility.
            ddl_SelectedIndexChanged(null, null);
        }
    }
}
