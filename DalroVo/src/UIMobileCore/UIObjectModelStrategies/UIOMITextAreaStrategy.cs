/*
 * Renders a text-area item as a multi-line editor that fills the available width and takes its
 * height, text or placeholder from the item. The editor's text is always posted with the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public class UIOMITextAreaStrategy : UIOMIFormFieldStrategy
    {
        public Editor txt { get; set; }
        public override Xamarin.Forms.Layout<Xamarin.Forms.View> BeginRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            UIOMITextArea UITA = uiomib as UIOMITextArea;
            txt = new Editor();
            
            txt.HorizontalOptions = LayoutOptions.FillAndExpand;
            // Only heights given in "px" are applied, e.g. "120px" becomes HeightRequest 120 and
            // "12.5px" becomes 12.5. A text area with no Height keeps the editor's own height.
            if ((UITA.Height ?? "").Contains("px"))
            {
                // The invariant culture makes "." the decimal separator whatever the device locale
                // is.
                double iHeight = double.Parse(UITA.Height.Replace("px", ""), System.Globalization.CultureInfo.InvariantCulture);
                txt.HeightRequest = iHeight;
            }

            // A given Value takes precedence over DefaultText, which is then shown only as a
            // placeholder and never becomes the text. The default font size is applied only in
            // these two cases.
            if (!String.IsNullOrEmpty(UITA.Value))
            {
                txt.Text = UITA.Value;
                txt.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");
            }
            else if (!String.IsNullOrEmpty(UITA.DefaultText))
            {
                txt.Placeholder = UITA.DefaultText;
                txt.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");
            }
            EvaluateViewOptions(UITA.CssClassInner, txt, UITA);
            AddToFormControlsDict(uiomib, txt, Container);
            UIRenderingEngine.AddItemToContainer(Container, txt);
            return Container;
        }
        public override void EndRender(UIObjectModelItemBase uiomib, Xamarin.Forms.Layout<Xamarin.Forms.View> Container)
        {
            base.EndRender(uiomib, Container);
        }
        /// <summary>
        /// The key is always added with the editor's current Text; a placeholder is not part of
        /// Text, so it is never posted.
        /// </summary>
        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);
            FormCollection.Add(new KeyValuePair<string, string>(CheckFormItemCode(ItemCode, DataType), GetValue()));
        }
        public override string GetValue()
        {
            return txt.Text;
        }
    }

}
