/*
 * BeginRender reads four on/off options from the item's JSON parameters, then builds and
 * configures the text control. It hooks the control's events and registers it with the form before
 * placing it in the container. The item is kept in tf and the control in txt, and every later
 * member reads them, so BeginRender must run first. A large jump in text length fires the
 * containing edit form's event. The value goes back to the form through GetValue and
 * SetFormCollection.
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
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    /// <summary>
    /// Renders a server-described text field as a TORSATRATextField and feeds its text back into the
    /// form collection under the item code.
    /// </summary>
    public class UIOMITextFieldStrategy : UIOMIFormFieldStrategy
    {
        /// <summary>
        /// Null until BeginRender creates it; GetValue, SetValue and ClearValue all dereference it.
        /// </summary>
        public DalroVo.CustomControls.TORSATRATextField txt { get; set; }
        /// <summary>
        /// Kept so the TextChanged handler can find the form that contains this item.
        /// </summary>
        public CYSANOR.UICorePortable.UIObjectModelItems.UIOMITextField tf { get; set; }


        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);

            tf = uiomib as UIOMITextField;
            // Each option counts as false when the parameter is missing or null.
            bool HasBarcodeReader = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("HasBarcodeReader", tf.ItemSpecificParamsJSON) ?? false;
            bool AutoFocusMobile = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("AutoFocusMobile", tf.ItemSpecificParamsJSON) ?? false;
            bool ShowDataSourceDetail = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("ShowDataSourceDetail", tf.ItemSpecificParamsJSON) ?? false;
            bool ClearOnFocus = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("ClearOnFocus", tf.ItemSpecificParamsJSON) ?? false;

            txt = new DalroVo.CustomControls.TORSATRATextField()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = Models.Util.GetStyle("txtEntry")
            };

            // A stored value wins; the default text becomes a placeholder only when there is no
            // value, and it is never written as text.
            if (!string.IsNullOrEmpty(tf.Value))
            {
                txt.Text = tf.Value;
            }
            else if (!string.IsNullOrEmpty(tf.DefaultText))
            {
                txt.Placeholder = tf.DefaultText;
            }

            txt.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");

            // Only the numeric subtype gets the numeric keyboard; every other text field keeps the
            // default keyboard.
            if (tf is UIOMITextFieldNumeric)
            {
                txt.Keyboard = Keyboard.Numeric;
            }

            txt.HasBarcodeReader = HasBarcodeReader;
            txt.AutoFocus = AutoFocusMobile;
            txt.ClearOnFocus = ClearOnFocus;
            txt.ShowDataSourceDetail = ShowDataSourceDetail;

            if (ShowDataSourceDetail)
            {
                // The data-source ids are set only when the detail button is enabled; a missing
                // parent id becomes an empty string.
                txt.DataSourceParentObjectID = UIObjectModelHelper.GetItemSpecificJSONValue<string>("DataSourceParentObjectID", tf.ItemSpecificParamsJSON) ?? "";
                txt.DataSourceDetailID = tf.DataSourceDetailID;
            }

            txt.CheckBarcodeVisibility();
            txt.CheckShowDataSourceDetailVisibility();
            txt.HeightRequest = 45;
            txt.MinimumHeightRequest = 45;

            // The handlers are attached after Text was set from tf.Value, so the initial value
            // does not reach Txt_TextChanged.
            txt.ShowDataSourceDetailClicked += Txt_ShowDataSourceDetailClicked;
            txt.TextChanged += Txt_TextChanged;

            base.EvaluateViewOptions(tf.CssClassInner, txt, tf);

            this.AddToFormControlsDict(uiomib, txt, Container);

            UIRenderingEngine.AddItemToContainer(Container, txt);

            return Container;
        }

        private async void Txt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Null texts count as empty. Going from "" to a 13-character code gives 13, which
            // passes the more-than-five test; typing one character at a time never does.
            var deltaLength = (e.NewTextValue ?? "").Length - (e.OldTextValue ?? "").Length;
            if (deltaLength > 5)
            {
                TORSATRATextField txt = sender as TORSATRATextField;
                if (txt.HasBarcodeReader)
                {
                    // Nothing happens unless the item sits inside an edit-mode form.
                    UIOMIFormEditMode uiomiform = ViewModel.GetContainerForm(tf) as UIOMIFormEditMode;
                    if (uiomiform != null)
                    {
                        base.EvaluateFormEvent(uiomiform);
                        if (txt.AutoFocus)
                        {
                            // Refocuses the field three times, about 0.3, 0.8 and 1.5 seconds
                            // after the form event fired.
                            await Task.Delay(300);
                            txt.Focus();
                            await Task.Delay(500);
                            txt.Focus();
                            await Task.Delay(700);
                            txt.Focus();
                        }
                    }
                }
            }
        }

        private void Txt_ShowDataSourceDetailClicked(object sender, EventArgs e)
        {
            TORSATRATextField txt = sender as TORSATRATextField;
            // Uses the control that raised the event together with this strategy's ViewModel.
            UIObjectModelHelper.ShowDataSourceDetail(txt, ViewModel);
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }

        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);

            // The text is added even when empty, keyed by the code CheckFormItemCode derives from
            // ItemCode and DataType.
            FormCollection.Add(new KeyValuePair<string, string>(CheckFormItemCode(this.ItemCode, this.DataType), GetValue()));
        }

        public override string GetValue()
        {
            return txt.Text;
        }

        public override void ClearValue()
        {
            txt.Text = string.Empty;
            base.ClearValue();
        }

        public override void SetValue(object NewValue)
        {
            // A null value clears the field instead of throwing.
            txt.Text = NewValue != null ? NewValue.ToString() : "";
        }
    }
}
