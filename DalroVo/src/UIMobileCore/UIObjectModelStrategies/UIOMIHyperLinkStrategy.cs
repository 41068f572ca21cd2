/*
 * Builds a clickable control from a hyperlink item and wires its clicks. A button item becomes an
 * image button when its inner CSS contains "btn-with-image", and a plain button otherwise. Any
 * other hyperlink item becomes a text link. Each control carries its item, is added to the
 * container and is registered as a form control. Every click goes through one handler: it first
 * runs the configured mobile click method, if any, then opens the item's ActionController
 * according to its mobile target, or, when there is no ActionController, evaluates the containing
 * edit-mode form.
 */
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.Business;
using DalroVo.CustomControls;
using DalroVo.Models;
using System;
using System.Linq;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIHyperLinkStrategy : UIOMIFormFieldStrategy
    {
        public string OnClick = "";

        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            // The field is set before base.BeginRender runs, and EvaluateViewOptions reads it
            // later for the height class.
            this.uilnk = uiomib as UIOMIHyperLink;
            Container = base.BeginRender(uiomib, Container);
            string cssClass = "";
            // Button CSS is "btn " plus the inner CSS, or "btn btn-primary" when the inner CSS is
            // empty. For example, "btn-success w-100" gives "btn btn-success w-100". Non-button
            // links keep an empty cssClass.
            if (this.uilnk is UIOMIHyperLinkButton)
            {
                string buttonCss = "btn-primary";
                if (!string.IsNullOrEmpty(this.uilnk.CssClassInner))
                {
                    buttonCss = this.uilnk.CssClassInner;
                }
                cssClass = "btn " + buttonCss;
            }
            if (this.uilnk is UIOMIHyperLinkButton)
            {
                // Coalescing to "" keeps Contains from throwing when CssClassInner is null.
                string innerCss = this.uilnk.CssClassInner ?? "";
                if (innerCss.Contains("btn-with-image"))
                {
                    TORSATRAButtonWithImage buttonWithImage = new TORSATRAButtonWithImage(this.uilnk.IconCssClass, this.uilnk.DefaultText);
                    // The cast sets the View's IsEnabled, not the button's own IsEnabled that hides
                    // it.
                    (buttonWithImage as View).IsEnabled = this.uilnk.Enabled;
                    // This calls the override below, so an "h-N" inner class sets the button
                    // height before the base options are applied.
                    this.EvaluateViewOptions(cssClass, buttonWithImage, uiomib, false);
                    buttonWithImage.UIOMIHyperLink = this.uilnk;
                    buttonWithImage.OnClick += this.BtnWImage_OnClick;
                    UIRenderingEngine.AddItemToContainer(Container, buttonWithImage);
                    base.AddToFormControlsDict(uiomib, buttonWithImage, Container);
                }
                else
                {
                    TORSATRAButton button = new TORSATRAButton(this.uilnk.IconCssClass ?? "", this.uilnk.DefaultText, true);
                    // With no MobileLayoutOption, a button whose inner CSS contains "btn-success"
                    // is centred and expands. Any layout option leaves the default placement.
                    if (string.IsNullOrEmpty(this.uilnk.MobileLayoutOption))
                    {
                        if ((cssClass ?? "").Contains("btn-success"))
                        {
                            button.HorizontalOptions = LayoutOptions.CenterAndExpand;
                        }
                    }
                    (button as View).IsEnabled = this.uilnk.Enabled;
                    this.EvaluateViewOptions(cssClass, button, uiomib, false);
                    button.UIOMIHyperLink = this.uilnk;
                    button.OnClick += this.Btn_OnClick;
                    UIRenderingEngine.AddItemToContainer(Container, button);
                    base.AddToFormControlsDict(uiomib, button, Container);
                }
                // OnClick is read from "OnClickMobile" only for buttons and defaults to "". A
                // plain hyperlink leaves the field at its current value, which is "" on a new
                // instance.
                this.OnClick = UIObjectModelHelper.GetItemSpecificJSONValue<string>("OnClickMobile", this.uilnk.ItemSpecificParamsJSON) ?? "";
            }
            else
            {
                TORSATRAHyperLink hyperLink = new TORSATRAHyperLink();
                // A non-empty Value takes priority over DefaultText as the link text.
                if (!string.IsNullOrEmpty(this.uilnk.Value))
                {
                    hyperLink.Text = this.uilnk.Value;
                }
                else
                {
                    hyperLink.Text = this.uilnk.DefaultText;
                }
                hyperLink.IsEnabled = this.uilnk.Enabled;
                // The base version is called directly, so the height override never runs for a
                // link, which isn't a TORSATRAButtonBase.
                base.EvaluateViewOptions(cssClass, hyperLink, uiomib, false);
                hyperLink.UIOMIHyperLink = this.uilnk;
                hyperLink.OnClick += this.Lnk_OnClick;
                UIRenderingEngine.AddItemToContainer(Container, hyperLink);
                base.AddToFormControlsDict(uiomib, hyperLink, Container);
            }
            return Container;
        }

        /// <summary>
        /// Sets a button height from an "h-N" token in the inner CSS, then applies the base
        /// options. For "btn-primary h-48", the token "h-48" gives SetHeight(48). "btn-with-image"
        /// passes the Contains check but has no token starting with "h-", so no height is set. A
        /// token such as "h-auto" makes int.Parse throw a FormatException.
        /// </summary>
        public override void EvaluateViewOptions(string CssClass, View Control, UIObjectModelItemBase uiomib, bool TargetIsFrame = false)
        {
            TORSATRAButtonBase button = Control as TORSATRAButtonBase;
            if ((this.uilnk.CssClassInner ?? "").Contains("h-"))
            {
                string heightString = this.uilnk.CssClassInner.Split(' ').FirstOrDefault(o => o.StartsWith("h-"));
                if (!string.IsNullOrEmpty(heightString))
                {
                    button.SetHeight(int.Parse(heightString.Replace("h-", "")));
                }
            }
            base.EvaluateViewOptions(CssClass, Control, uiomib, false);
        }

        /// <summary>
        /// Each click handler reads the item back from the control that raised the event, not from
        /// the uilnk field, and hands both to OnClickEvent.
        /// </summary>
        private void Lnk_OnClick(object sender, EventArgs e)
        {
            UIOMIHyperLink uilnk = (sender as TORSATRAHyperLink).UIOMIHyperLink;
            this.OnClickEvent(uilnk, sender);
        }

        private void Btn_OnClick(object sender, EventArgs e)
        {
            UIOMIHyperLink uilnk = (sender as TORSATRAButton).UIOMIHyperLink;
            this.OnClickEvent(uilnk, sender);
        }

        private void BtnWImage_OnClick(object sender, EventArgs e)
        {
            UIOMIHyperLink uilnk = (sender as TORSATRAButtonWithImage).UIOMIHyperLink;
            this.OnClickEvent(uilnk, sender);
        }

        /// <summary>
        /// The dynamic click method always runs before any navigation or form evaluation, so its
        /// effects are in place when navigation starts.
        /// </summary>
        private void OnClickEvent(UIOMIHyperLink uilnk, object sender)
        {
            if (!string.IsNullOrEmpty(this.OnClick))
            {
                base.CallDynamicMethod(this.OnClick, sender);
            }
            if (!string.IsNullOrEmpty(uilnk.ActionController))
            {
                // "data-mobile-target" selects how ActionController is opened. "Browser" opens a
                // modal web page, "Modal" opens a modal, "InAppWebView" and "InAppWebViewModal"
                // open an in-app web view, and other values fall through to PageUrlChanged.
                string mobileTarget = UIObjectModelHelper.GetItemSpecificJSONValue<string>("data-mobile-target", uilnk.ItemSpecificHTMLParamsJSON);
                // Browser and in-app web view targets return at once. Modal and PageUrlChanged end
                // the method by falling through.
                if (!string.IsNullOrEmpty(mobileTarget) && mobileTarget == "Browser")
                {
                    this.ViewModel.OpenBrowser(this.ViewModel.View, uilnk.ActionController, false, null, true, false, "", true, false, null);
                    return;
                }
                if (!string.IsNullOrEmpty(mobileTarget) && mobileTarget == "Modal")
                {
                    UIObjectModelHelper.OpenModal(uilnk.ActionController, this.ViewModel);
                }
                else
                {
                    if (!string.IsNullOrEmpty(mobileTarget))
                    {
                        if (mobileTarget == "InAppWebView" || mobileTarget == "InAppWebViewModal")
                        {
                            // Both in-app targets make the same call. Only the modal flag differs,
                            // and it is true just for "InAppWebViewModal".
                            this.ViewModel.OpenBrowser(this.ViewModel.View, uilnk.ActionController, false, null, false, true, "", mobileTarget == "InAppWebViewModal", true, this.ViewModel);
                            return;
                        }
                    }
                    // Reached for an empty target or any value not handled above. It navigates
                    // with the flag set to false.
                    this.ViewModel.PageUrlChanged(uilnk.ActionController, false);
                }
            }
            else
            {
                // Without an ActionController, a click does something only when the link sits in
                // an edit-mode form. Otherwise nothing happens after the dynamic method.
                if (this.ViewModel.GetContainerForm(uilnk) is UIOMIFormEditMode formEditMode)
                {
                    this.EvaluateFormEvent(formEditMode);
                }
            }
        }

        /// <summary>
        /// Adds nothing beyond the base end of rendering.
        /// </summary>
        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }

        /// <summary>
        /// Holds the item from the latest BeginRender. The parameter of OnClickEvent hides it
        /// inside that method.
        /// </summary>
        private UIOMIHyperLink uilnk;
    }
}
