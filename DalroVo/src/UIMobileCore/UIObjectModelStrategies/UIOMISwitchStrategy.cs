/*
 * Renders a switch item as an on/off switch, keeps its state in IsToggled, and always posts it
 * with the form as "on" or as an empty string. Toggling the switch can also submit the parent form
 * when the item's specific parameters ask for it.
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
using System.Diagnostics;


namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMISwitchStrategy : UIOMIFormFieldStrategy
    {
        public Xamarin.Forms.Switch sw { get; set; }
        /// <summary>
        /// Mirrors the switch state for GetValue to read; it is set in BeginRender and updated on
        /// every toggle event.
        /// </summary>
        public bool IsToggled { get; set; }
        public UIOMISwitch uisw { get; set; }
        public override Xamarin.Forms.Layout<Xamarin.Forms.View> BeginRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            uisw = uiomib as UIOMISwitch;
            string DefaultCssClass = uisw.CssClassInner ?? "";
            sw = new Xamarin.Forms.Switch();
            sw.IsToggled = false;
            IsToggled = false;
            // Only the exact value "1" starts the switch on; any other value, such as "true",
            // leaves it off.
            if (!String.IsNullOrEmpty(uisw.Value) && uisw.Value == "1")
            {
                sw.IsToggled = true;
                IsToggled = true;
            }
            sw.Toggled += Sw_Toggled;
            AddToFormControlsDict(uiomib, sw, Container);
            EvaluateViewOptions(DefaultCssClass, sw, uisw);           
            UIRenderingEngine.AddItemToContainer(Container, sw);
            return Container;
        }

        private void Sw_Toggled(object sender, ToggledEventArgs e)
        {
            // The state is stored before the submit is attempted, so a form submitted from this
            // handler already sees the new value.
            IsToggled = e.Value;
            try
            {
                string FireEventChange = UIObjectModelHelper.GetItemSpecificJSONValue<string>("FireEventChange", uisw.ItemSpecificParamsJSON) ?? "";
                if (!String.IsNullOrEmpty(FireEventChange))
                {
                    // "CoreUISubmitParentForm" is the only FireEventChange value acted on; any
                    // other value is ignored.
                    if (FireEventChange == "CoreUISubmitParentForm")
                    {
                        ViewModel.FormSubmit(uisw);
                    }
                }
            }
            catch (Exception)
            {}           
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            base.EndRender(uiomib, Container);
        }
        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);
            // Unlike the select and radio lists, the key is always added, with an empty value when
            // the switch is off.
            FormCollection.Add(new KeyValuePair<string, string>(CheckFormItemCode(ItemCode, DataType), GetValue()));
        }
        public override string GetValue()
        {
            if (!IsToggled)
                return "";
            else
                return "on";
        }
    }

}
