/*
 * Renders a check box form field inside the wrapper layout that the form-field base render
 * prepares. The box starts checked only when the bound item's value is "1", and its text comes
 * from the default text or else the label. The box is registered in the form controls dictionary,
 * styled from the inner CSS class and added to the container. On submit it adds "on" or an empty
 * string to the form collection, read from the box that BeginRender created.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using Plugin.InputKit.Shared.Controls;
using CheckBox = Plugin.InputKit.Shared.Controls.CheckBox;
using System;
using System.Collections.Generic;
using DalroVo.Models;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMICheckBoxStrategy : UIOMIFormFieldStrategy
    {
        public CheckBox chk { get; set; }
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            UIOMICheckBox BindingItem = uiomib as UIOMICheckBox;

            string ElementCSs = BindingItem.CssClassInner ?? "";

            chk = new CheckBox();
            chk.IsChecked = false;
            // Only the exact string "1" checks the box, so values such as "true" or "on" leave it
            // unchecked.
            if (!string.IsNullOrEmpty(BindingItem.Value))
            {
                if (BindingItem.Value == "1")
                {
                    chk.IsChecked = true;
                }
            }

            chk.Type = CheckBox.CheckType.Check;
            chk.BorderColor = Util.GetColor("color-primary");
            chk.Color = Util.GetColor("color-primary");

            // DefaultText takes priority over Label, and if both are empty the box gets no text.
            if (!string.IsNullOrEmpty(BindingItem.DefaultText))
            {
                chk.Text = BindingItem.DefaultText;
            }
            else if (!string.IsNullOrEmpty(BindingItem.Label))
            {
                chk.Text = BindingItem.Label;
            }

            AddToFormControlsDict(uiomib, chk, Container);
            EvaluateViewOptions(ElementCSs, chk, BindingItem, false);
            UIRenderingEngine.AddItemToContainer(Container, chk);

            return Container;
        }
        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);          
        }
        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);
            // The key is the item code, with "Prop.StringValue" appended for data types other than
            // string, int or EncryptedInt.
            FormCollection.Add(new KeyValuePair<string, string>(CheckFormItemCode(this.ItemCode, this.DataType), this.GetValue()));
        }
        public override string GetValue()
        {
            // The submitted format ("on" or empty) differs from the "1" that BeginRender reads.
            if (chk.IsChecked)
            {
                return "on";
            }
            else
            {
                return "";
            }
        }
    }
}
