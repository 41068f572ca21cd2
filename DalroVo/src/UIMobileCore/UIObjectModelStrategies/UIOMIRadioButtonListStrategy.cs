/*
 * Builds a vertical group of radio buttons from a radio-button list item, checks the entries that
 * are flagged or that match the item's value, and posts the chosen value with the form.
 * BeginRender creates the group and stores it in rbgv, which SetFormCollection and GetValue read
 * later, so BeginRender must run before either of them. A change of selection only asks the view
 * model to re-check visibility conditions.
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
using Plugin.InputKit.Shared.Controls;
using Plugin.InputKit.Shared;
namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIRadioButtonListStrategy : UIOMIFormFieldStrategy
    {
        public RadioButtonGroupView rbgv { get; set; }
        public UIOMIRadioButtonList rbl { get; set; }
        public override Xamarin.Forms.Layout<Xamarin.Forms.View> BeginRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            rbl = uiomib as UIOMIRadioButtonList;
            Container = base.BeginRender(uiomib, Container);
            string DefaultCssClass = rbl.CssClassInner ?? "";
            rbgv = new RadioButtonGroupView
            {

            };
            // View options are applied before Orientation is set, so the group ends up vertical
            // whatever those options set for it.
            EvaluateViewOptions(DefaultCssClass, rbgv, rbl);
            rbgv.Orientation = StackOrientation.Vertical;
            for (int i = 0; i < rbl.ListItems.Count; i++)
            {
                Plugin.InputKit.Shared.Controls.RadioButton rb = new Plugin.InputKit.Shared.Controls.RadioButton();
                rb.Value = rbl.ListItems[i].Value;
                rb.IsChecked = false;
                rb.Style = Models.Util.GetStyle("radio-button");
                rb.TextFontSize = 14;

                rb.CircleColor = Util.GetColor("color-primary");
                rb.Color = Util.GetColor("color-primary");

                //if a value is given or any item is give a Selected = true, system will set its selected value to it
                if (rbl.ListItems[i].Selected || rbl.Value == rbl.ListItems[i].Value)
                {
                    rb.IsChecked = true;
                    rbgv.SelectedItem = rbl.ListItems[i].Value;
                }
                rb.Text = rbl.ListItems[i].Text;
                rbgv.Children.Add(rb);
            }
            // The handler is attached after the loop, so the initial checks made while building
            // the buttons do not trigger it.
            rbgv.SelectedItemChanged += Rbgv_SelectedItemChanged;
            UIRenderingEngine.AddItemToContainer(Container, rbgv);
            AddToFormControlsDict(uiomib, rbgv, Container);
            return Container;
        }

        private void Rbgv_SelectedItemChanged(object sender, System.EventArgs e)
        {
            ViewModel.CheckVisibilityConditions();
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            base.EndRender(uiomib, Container);
        }
        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);
            // With nothing selected, the field's key is left out of the form entirely rather than
            // sent empty.
            if (rbgv.SelectedItem != null)
            {
                FormCollection.Add(new KeyValuePair<string, string>(CheckFormItemCode(ItemCode, DataType), GetValue()));
            }
        }
        public override string GetValue()
        {
            // SelectedItem holds a list item's Value, so its string form is that value; with no
            // selection the result is an empty string.
            var selectedItem = rbgv.SelectedItem;
            if (selectedItem != null)
                return selectedItem.ToString();
            return "";
        }
    }
}
