/*
 * Renders an autocomplete text field for a UIOMITextFieldAutoComplete item: suggestions come from
 * the "common/autocomplete" endpoint once the user has typed two or more characters, and a stored
 * value is turned into its label through the same endpoint. The item (tfac) and the control (txt)
 * are fields set in BeginRender, so BeginRender must run before any other member. A selection goes
 * through SetSelected, which writes tfac.Value and calls OnSelectedChanged only when the value
 * changed or a flag forces it. OnSelectedChanged may then submit the form or a list filter, call a
 * named dynamic method, refill child fields, move focus and recheck visibility. The form gets
 * tfac.Value, or the typed text under a "Prop.StringValue" key when no value is set.
 */
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using dotMorten.Xamarin.Forms;
using Newtonsoft.Json;
using DalroVo.Business;
using DalroVo.CustomControls;
using DalroVo.Models;
using Plugin.DeviceInfo;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMITextFieldAutoCompleteStrategy : UIOMIFormFieldStrategy
    {
        public UIOMITextFieldAutoComplete tfac { get; set; }

        /// <summary>
        /// The rendered control: its Text is what the user sees, while tfac.Value holds the key
        /// that is posted with the form.
        /// </summary>
        TORSATRATextFieldAutoComplete txt;

        public override Xamarin.Forms.Layout<Xamarin.Forms.View> BeginRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            Container = base.BeginRender(uiomib, Container);

            // uiomib must be a UIOMITextFieldAutoComplete; otherwise the cast yields null and the
            // next line throws a NullReferenceException.
            tfac = uiomib as UIOMITextFieldAutoComplete;

            string cssClass = tfac.CssClassInner ?? "";

            txt = new TORSATRATextFieldAutoComplete();
            txt.TextChanged += txt_TextChanged;
            txt.QuerySubmitted += txt_QuerySubmitted;
            txt.ClearClicked += txt_ClearClicked;
            txt.BarcodeClicked += txt_BarcodeClicked;
            txt.BarcodeRead += txt_BarcodeRead;
            txt.ResponsibleStrategy = this;

            // With local ListItems, a non-empty Value picks the item with that value, and an empty
            // one picks the item flagged Selected. Without ListItems, the stored value is resolved
            // on the server by FillSelected, which is not awaited, so its text arrives after
            // rendering ends.
            ListItem li = null;
            if (tfac.ListItems != null)
            {
                if (!string.IsNullOrEmpty(tfac.Value))
                    li = tfac.ListItems.FirstOrDefault(o => o.Value == tfac.Value);
                else
                    li = tfac.ListItems.FirstOrDefault(o => o.Selected == true);
            }
            else
            {
                if (!string.IsNullOrEmpty(tfac.Value))
                    FillSelected(tfac.Value);
            }

            // A match found by Selected also fills an empty tfac.Value with that item's value.
            if (li != null)
            {
                txt.Text = li.Text;
                tfac.Value = li.Value;
            }
            // AlternativeValue is shown only as text and never sets tfac.Value, so it is posted
            // under the Prop.StringValue key.
            if (string.IsNullOrEmpty(tfac.Value))
                if (!string.IsNullOrEmpty(tfac.AlternativeValue))
                    txt.Text = tfac.AlternativeValue;

            if (!string.IsNullOrEmpty(tfac.DefaultText))
                txt.PlaceholderText = tfac.DefaultText;

            // Suggestions are ListItem objects, so both the list entries and the text put in the
            // box on choosing come from their Text property.
            txt.DisplayMemberPath = "Text";
            txt.TextMemberPath = "Text";
            // Each flag is read from the item-specific JSON, and a missing key gives null, which
            // becomes false.
            txt.HasBarcodeReader = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("HasBarcodeReader", tfac.ItemSpecificParamsJSON) ?? false;

            txt.AutoFocus = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("AutoFocusMobile", tfac.ItemSpecificParamsJSON) ?? false;
            txt.AutoFocusHiddenKeyboard = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("AutoFocusHiddenKeyboardMobile", tfac.ItemSpecificParamsJSON) ?? false;
            txt.ClearAfterFormPost = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("ClearAfterFormPost", tfac.ItemSpecificParamsJSON) ?? false;
            txt.CheckButtonVisibility();

            txt.HeightRequest = 45;
            txt.MinimumHeightRequest = 45;

            EvaluateViewOptions(cssClass, txt, tfac);
            UIRenderingEngine.AddItemToContainer(Container, txt);
            AddToFormControlsDict(uiomib, txt, Container);

            return Container;
        }

        void txt_BarcodeRead(object sender, EventArgs e)
        {
            // A scanned code forces the selection path with no ListItem, so tfac.Value keeps
            // whatever it held.
            OnSelectedChanged(null, true);
        }

        void txt_BarcodeClicked(object sender, EventArgs e)
        {
            // SetSelected sets this flag back to false on the next selection.
            ViewModel.View.DontRefreshPageOnResume = true;
        }

        void txt_ClearClicked(object sender, EventArgs e)
        {
            txt.Text = "";
            tfac.Value = "";
            OnSelectedChanged(null);
        }

        private async void txt_TextChanged(object sender, AutoSuggestBoxTextChangedEventArgs e)
        {
            if (e.Reason ==  AutoSuggestionBoxTextChangeReason.UserInput || e.Reason == AutoSuggestionBoxTextChangeReason.ProgrammaticChange)
            {
                // Text shorter than two characters, such as "a", drops the suggestion list and
                // sends no request.
                if (string.IsNullOrWhiteSpace(txt.Text) || txt.Text.Length < 2)
                {
                    txt.ItemsSource = null;
                    return;
                }

                // Programmatic text changes only get the short-text clearing, never a server
                // query, so setting Text in code does not trigger a lookup.
                // An answer that comes after the text has changed again is dropped, so the
                // suggestions always belong to the text in the field.
                if (e.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
                {
                    var query = txt.Text;
                    var v = await GetAutoCompleteItems(query);
                    if (txt.Text == query)
                    {
                        txt.ItemsSource = v.ToList();
                    }
                }
                         
            }
        }

        private void txt_QuerySubmitted(object sender, AutoSuggestBoxQuerySubmittedEventArgs e)
        {
            if (e != null)
            {
                // A chosen suggestion is a ListItem. Submitting typed text with no suggestion
                // forces a selection with a null item, but only when the barcode reader is
                // enabled.
                if (e.ChosenSuggestion is ListItem)
                {
                    SetSelected((e.ChosenSuggestion as ListItem), false);
                }
                else
                {
                    if (txt.HasBarcodeReader)
                    {
                        SetSelected(null, false, true);
                    }
                }
            }
        }

        /// <summary>
        /// Raises the change only if the value differs or a flag is set. For example, choosing an
        /// item whose value equals the current tfac.Value, with both flags false, does nothing
        /// beyond updating the text.
        /// </summary>
        void SetSelected(ListItem li, bool forceChangeEvent = false, bool forceSelect = false)
        {
            ViewModel.View.DontRefreshPageOnResume = false;

            var OldValue = tfac.Value;
            if (li != null)
            {
                txt.Text = li.Text;
                txt.Value = li.Value;
                tfac.Value = li.Value;
            }
            if (tfac.Value != OldValue || forceChangeEvent || forceSelect)
            {
                // The flags are passed in OnSelectedChanged's parameter order, which is
                // forceSelect first and then forceChangeEvent, the reverse of SetSelected's order.
                OnSelectedChanged(li, forceSelect, forceChangeEvent);
                
            }      
        }

        void OnSelectedChanged(ListItem selectedItem, bool forceSelect = false, bool forceChangeEvent = false)
        {
            // This runs only for a real item or a forced select, so a call with null and no force
            // does nothing.
            if (selectedItem != null || forceSelect)
            {
                bool submitFormOnSelect = false;
                // SubmitFormOnSelectMobile may be stored as text. If reading it as bool? throws,
                // it is read as a string and parsed, and a missing value counts as "False".
                try
                {
                    submitFormOnSelect = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("SubmitFormOnSelectMobile", tfac.ItemSpecificParamsJSON) ?? false;
                }
                catch (Exception)
                {
                    submitFormOnSelect = bool.Parse(UIObjectModelHelper.GetItemSpecificJSONValue<string>("SubmitFormOnSelectMobile", tfac.ItemSpecificParamsJSON) ?? "False");
                }
                var clearOnSelect = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("ClearOnSelectMobile", tfac.ItemSpecificParamsJSON) ?? false;

                // forceChangeEvent suppresses the submit. FillSelected calls SetSelected(li,
                // true), so a value resolved at render refills children and runs the dynamic
                // method without posting the form.
                if (submitFormOnSelect && !forceChangeEvent)
                {
                    string ListFilterCodeMobile = UIObjectModelHelper.GetItemSpecificJSONValue<string>("ListFilterCodeMobile", tfac.ItemSpecificParamsJSON);
                    // The submit is queued on the main thread, so it runs after the rest of this
                    // method has finished.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (string.IsNullOrEmpty(ListFilterCodeMobile))
                        {
                            string fillListAfterSubmit = UIObjectModelHelper.GetItemSpecificJSONValue<string>("FillListAfterFormSubmitMobile", tfac.ItemSpecificParamsJSON);
                            string submitButtonCode = UIObjectModelHelper.GetItemSpecificJSONValue<string>("SubmitFormOnSelectButtonCodeMobile", tfac.ItemSpecificParamsJSON);

                            UIOMIFormField uiomf = tfac as UIOMIFormField;
                            // If a button code is configured and found in FormItemsDict, that item
                            // is the one submitted; otherwise this field is.
                            if (!string.IsNullOrEmpty(submitButtonCode) && ViewModel.FormItemsDict.ContainsKey(submitButtonCode))
                                uiomf = ViewModel.FormItemsDict[submitButtonCode] as UIOMIFormField;

                            ViewModel.FormSubmit(uiomf, fillListAfterSubmit, clearOnSelect, new List<IBMSClearableControl>() { txt },ffsOverrideValue: this);
                        }
                        else
                            ViewModel.ListFilterFormSubmit(ListFilterCodeMobile);
                    });
                }
                            
                string OnSelectedChangedMethodMobile = UIObjectModelHelper.GetItemSpecificJSONValue<string>("OnSelectedChangedMobile", tfac.ItemSpecificParamsJSON) ?? "";
                if (!string.IsNullOrEmpty(OnSelectedChangedMethodMobile))
                {
                    this.CallDynamicMethod(OnSelectedChangedMethodMobile, selectedItem);
                }

                // Every form item whose ParentItemCode equals this field's Code gets its list
                // refilled with the new parent value. tfac.Value must parse as an integer, for
                // example "42" gives 42, and an empty value gives null.
                foreach (var child in ViewModel.FormItemsDict)
                {
                    var o = child.Value;
                    if (o != null && o.ParentItemCode == tfac.Code)
                    {
                        int? parentValue = null;
                        if (!string.IsNullOrEmpty(tfac.Value))
                            parentValue = int.Parse(tfac.Value);


                        // The indexer throws KeyNotFoundException if a child item has no
                        // registered strategy.
                        UIObjectModelItemStrategyBase strategyBase = ViewModel.FormStrategiesDict[o.Code];
                        if (strategyBase is UIOMIFormFieldStrategy)
                            (strategyBase as UIOMIFormFieldStrategy).FillListItems(o.DBID, parentValue);
                    }
                }

                // Focus moves on only when nothing else handles the selection and the containing
                // form is in edit mode.
                if (!submitFormOnSelect && string.IsNullOrEmpty(OnSelectedChangedMethodMobile))
                {
                    UIOMIContainer cont = ViewModel.GetContainerForm(tfac) as UIOMIContainer;
                    if (cont is UIOMIFormEditMode)
                    {
                        ViewModel.CheckAutoFocus(tfac.Code);
                    }
                }

                ViewModel.CheckVisibilityConditions();
            }
        }

        private async void FillSelected(string Value, int? ParentValue = null)
        {
            // Sends SelectedValue rather than Term, so the server resolves one stored value, and
            // only the first returned item is used.
            AutoCompleteRequest data = new AutoCompleteRequest();
            data.SelectedValue = Value;
            data.ControlID = tfac.DBID;
            data.ParentValue = GetParentItemValue(tfac);

            AutoCompleteResponse list = await RequestManager.SendRequest<AutoCompleteResponse>(null, "common/autocomplete", data, false);
            if (list.ItemList.Count > 0)
            {
                ListItem li = new ListItem(list.ItemList[0].label, list.ItemList[0].value);
                // A first item with value "0" is not applied.
                if (li.Value != "0")
                {
                    txt.SetSelected();
                    // forceChangeEvent is true here, so children refill even when the value is
                    // unchanged, but the form is not submitted.
                    SetSelected(li, true);
                }
            }
            else
            {
                // An empty answer clears the field only when ParentValue is given, which happens
                // when FillListItems is called with a non-null parent. A call at render or from
                // SetValue leaves the field as it is.
                if (ParentValue != null)
                {
                    if (list.ItemList.Count == 0)
                    {
                        txt.Clear();
                        tfac.Value = "";
                        OnSelectedChanged(null);                     
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the current tfac.Value again. The server request reads the parent value itself
        /// through GetParentItemValue, so ParentValue only decides whether an empty answer clears
        /// the field.
        /// </summary>
        public async override void FillListItems(int ObjectModelItemID, int? ParentValue)
        {
            FillSelected(tfac.Value, ParentValue);      
        }

        /// <summary>
        /// Turns each label/value pair into a ListItem, keeping the server's order. An empty answer
        /// gives an empty list.
        /// </summary>
        public async Task<IEnumerable<ListItem>> GetAutoCompleteItems(string text)
        {         
            AutoCompleteRequest data = new AutoCompleteRequest();
            data.Term = text;
            data.ControlID = tfac.DBID;
            data.ParentValue = GetParentItemValue(tfac);
            
            AutoCompleteResponse list = await RequestManager.SendRequest<AutoCompleteResponse>(null, "common/autocomplete", data,false);
            List<ListItem> items = new List<ListItem>();
            for (int i = 0; i<list.ItemList.Count; i++)
            {
                items.Add(new ListItem(list.ItemList[i].label, list.ItemList[i].value));
            }
            
            return items;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            base.EndRender(uiomib, Container);
        }

        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);

            string val = GetValue();
            // A selected value is posted under the item code and data type. With no value, the raw
            // text is posted as a string under ItemCode + "Prop.StringValue".
            if (!string.IsNullOrEmpty(val))
                FormCollection.Add(new KeyValuePair<string, string>(this.CheckFormItemCode(this.ItemCode, this.DataType), val));
            else
                FormCollection.Add(new KeyValuePair<string, string>(this.CheckFormItemCode(this.ItemCode + "Prop.StringValue", "string"), this.txt.Text));
        }

        public override string GetValue()
        {
            return tfac.Value;
        }


        public override void SetValue(object NewValue)
        {
            // Null or an empty string clears the field. Any other object is stored through its
            // ToString().
            if (NewValue != null && !string.IsNullOrEmpty(NewValue.ToString()))
            {
                // The value is resolved asynchronously, so the displayed text updates after
                // SetValue returns; the value itself is set at once, so a form or filter posted
                // right after (a saved filter chip) sends it.
                tfac.Value = NewValue.ToString();
                FillSelected(NewValue.ToString());
            }
            else
            { 
                ClearValue();
            }
        }

        public override void ClearValue()
        {
            // The text, the item value and the base state are all cleared.
            txt.Clear();
            tfac.Value = "";
            base.ClearValue();
        }
    }
}
