/*
 * Renders a label item as a Label whose text is read as HTML, taking the text from Value or else
 * DefaultText. When the inner CSS contains "badge", the label is wrapped in a rounded, clipped
 * Frame, and the frame is what gets added and registered as the form control.
 */
using System;
using System.Linq;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.Business;
using DalroVo.CustomControls;
using DalroVo.UIMobileCore;
using DalroVo.UIMobileCore.UIObjectModelStrategies;
using Xamarin.Forms;
using DalroVo.Models;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMILabelStrategy: UIOMIFormFieldStrategy
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            UIOMILabel uilbl = uiomib as UIOMILabel;
            string css = (" " + uilbl.CssClassInner);
            // HTML text type lets markup in Value or DefaultText be rendered rather than shown
            // literally.
            Label lbl = new Label { TextType = TextType.Html };
            if (!string.IsNullOrEmpty(uilbl.Value))
            {
                lbl.Text = uilbl.Value;
                // The default font size is applied only when there is text. A label with neither
                // Value nor DefaultText keeps the platform size.
                lbl.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");
            }
            else if (!string.IsNullOrEmpty(uilbl.DefaultText))
            {
                lbl.Text = uilbl.DefaultText;
                lbl.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");
            }
            // View options are applied to the label itself before any badge frame is made, so
            // styles land on the inner label.
            base.EvaluateViewOptions(css, lbl, uilbl, false);
            if (css.Contains("badge"))
            {
                // The frame has zero padding, so two spaces on each side give the badge text room
                // inside its rounded edge.
                lbl.Text = "  " + lbl.Text + "  ";
                Frame lblFrame = new Xamarin.Forms.Frame { Padding = new Thickness(0), CornerRadius = 5, Content = lbl, HorizontalOptions = LayoutOptions.StartAndExpand, IsClippedToBounds = true, HasShadow = false };
                UIRenderingEngine.AddItemToContainer(Container, lblFrame);
                // The frame, not the label, is registered, so later lookups of this item find the
                // frame.
                AddToFormControlsDict(uiomib, lblFrame, Container);
            }
            else
            {
                UIRenderingEngine.AddItemToContainer(Container, lbl);
                AddToFormControlsDict(uiomib, lbl, Container);
            }

            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }

    }
}
