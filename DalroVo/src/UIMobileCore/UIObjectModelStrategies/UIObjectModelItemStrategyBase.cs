/*
 * Holds the behaviour shared by the item rendering strategies. BeginRender and EndRender are
 * default hooks. EvaluateViewOptions turns an item's space-separated CSS class string into
 * Xamarin.Forms styles, visibility, icon text, margins and layout options. The registration
 * helpers store rendered views in dictionaries on the shared ViewModel, keyed by item code.
 * ViewModel must be set before those helpers or EvaluateFormEvent run, because they read and fill
 * its dictionaries. EvaluateFormEvent only finds a target grid that AddToGridViewsDict registered
 * earlier, so the grid has to be rendered before such an event is evaluated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalroVo.ViewModels;
using Xamarin.Forms;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.Models;
using DalroVo.CustomControls;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIObjectModelItemStrategyBase
    {
        /// <summary>
        /// Shared state for all registration helpers and EvaluateFormEvent; left null, those
        /// members throw when they touch its dictionaries.
        /// </summary>
        public BaseViewModel ViewModel { get; set; }
        public string FormEditModeCode { get; set; }
        public string ItemCode { get; set; }
        public string DataType { get; set; }

        /// <summary>
        /// Default hook hands back the incoming container, so children go into it; overrides may
        /// return another layout, which callers then use.
        /// </summary>
        public virtual Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            return Container;
        }

        /// <summary>
        /// Default end hook does nothing.
        /// </summary>
        public virtual void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {

        }

        /// <summary>
        /// By default an item reports that it brings no scroll view of its own.
        /// </summary>
        public virtual bool ItemHasScrollView()
        {
            return false;
        }

        /// <summary>
        /// With TargetIsFrame set, only the hidden and alert rules apply. Tokens are exact-matched
        /// for hidden, alert and badge. "btn", "fa" and the special styles are substring tests on
        /// the whole string, so any class containing them enters the block, but only tokens with
        /// the right prefix choose a style.
        /// </summary>
        public virtual void EvaluateViewOptions(string CssClass, View Control, UIObjectModelItemBase uiomib, bool TargetIsFrame = false)
        {
            CssClass = CssClass ?? "";
            // Splitting on single spaces leaves empty tokens for doubled spaces; they match no
            // prefix and are ignored.
            var cssClasses = CssClass.Split(' ');

            if (cssClasses.Contains("hidden"))
            {
                Control.IsVisible = false;
            }            
            if (cssClasses.Contains("alert"))
            {
                // The bare "alert" token does not start with "alert-", so only a variant token
                // such as "alert-danger" picks the style.
                var SpecificAlert = cssClasses.FirstOrDefault(o => o.StartsWith("alert-"));
                if (TargetIsFrame && !string.IsNullOrEmpty(SpecificAlert))
                {
                    // Frames use a separate style variant: "alert-danger" becomes
                    // "alert-danger-frm".
                    SpecificAlert = SpecificAlert + "-frm";
                }

                if (!string.IsNullOrEmpty(SpecificAlert))
                {
                    SetControlStyle(Control, SpecificAlert);
                }
            }

            // Frames stop here, so badge, button, icon, special style, margin and layout option
            // handling never reach them.
            if (TargetIsFrame) return;
            
            if (cssClasses.Contains("badge"))
            {
                var SpecificBadge = cssClasses.FirstOrDefault(o => o.StartsWith("badge-"));
                if (!string.IsNullOrEmpty(SpecificBadge))
                {
                    SetControlStyle(Control, SpecificBadge);
                }
            }

            if (CssClass.Contains("btn"))
            {
                var SpecificBtn = cssClasses.FirstOrDefault(o => o.StartsWith("btn-"));
                if (!string.IsNullOrEmpty(SpecificBtn))
                {
                    // "btn-xs" also starts with "btn-". For "btn btn-xs" this applies btn-xs here
                    // and again below. For "btn btn-primary btn-xs" a plain view ends with the
                    // btn-xs Style, because the later assignment replaces the earlier one.
                    SetControlStyle(Control, SpecificBtn);
                }

                var SpecificBtnXS = cssClasses.FirstOrDefault(o => o.StartsWith("btn-xs"));
                if (!string.IsNullOrEmpty(SpecificBtnXS))
                {
                    SetControlStyle(Control, "btn-xs");
                }
            }

            if (CssClass.Contains("fa"))
            {
                // The first "fa-" token is taken as the icon. In "fa fa-mbl-font-size-18 fa-home"
                // the size token comes first and would become the label text, so the icon token
                // must precede it.
                var SpecificIcon = cssClasses.FirstOrDefault(o => o.StartsWith("fa-"));
                if (!string.IsNullOrEmpty(SpecificIcon) && Control is Label)
                {
                    var lbl = Control as Label;
                    // The icon name is written only into empty labels, so existing text is never
                    // replaced. "fa-file-o" gives the text "file"; only that outline suffix is
                    // dropped, so "fa-folder-open" gives "folder-open".
                    if (string.IsNullOrEmpty(lbl.Text))
                    {
                        lbl.Text = System.Text.RegularExpressions.Regex.Replace(SpecificIcon.Replace("fa-", ""), "-o$", "");
                        SetControlStyle(Control, "FALabel");

                        var SpecificIconFontSize = cssClasses.FirstOrDefault(o => o.StartsWith("fa-mbl-font-size-"));
                        if (!string.IsNullOrEmpty(SpecificIconFontSize))
                        {
                            // "fa-mbl-font-size-18" gives 18.0. A suffix that is not a number
                            // makes double.Parse throw, and the exception leaves this method.
                            double FontSizeVal = double.Parse(SpecificIconFontSize.Replace("fa-mbl-font-size-", ""));
                            lbl.FontSize = FontSizeVal;
                        }
                    }
                }
            }

            var lstSpecialStyles = new List<string>
            {
                "listViewContainer", "note-list-item", "header-text-color"
            };

            for (int i = 0; i < lstSpecialStyles.Count; i++)
            {
                if (CssClass.Contains(lstSpecialStyles[i]))
                {
                    // A style is skipped whenever its name followed by "-" appears anywhere in the
                    // string. "note-list-item-active" alone therefore applies nothing, and neither
                    // does that token beside "note-list-item".
                    if (!CssClass.Contains(lstSpecialStyles[i] + "-"))
                    {
                        try
                        {
                            var currentStyle = lstSpecialStyles[i];
                            // The style is set before the separator is added. If Control is not a
                            // StackLayout, the cast yields null, the exception is caught below,
                            // and the style stays without a separator.
                            SetControlStyle(Control, currentStyle);
                            if (currentStyle == "note-list-item")
                            {
                                // Note list items get a styled StackLayout appended as their last
                                // child to act as a separator line.
                                var lineSeperator = new StackLayout();
                                SetControlStyle(lineSeperator, "list-item-seperator");
                                (Control as StackLayout).Children.Add(lineSeperator);
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }
            
            // Each call starts from a zero Thickness and replaces the whole Margin when it finds
            // any side. For "mt-5 mbl_ml-3" the first call sets top 5, then the second sets Margin
            // to left 3 with every other side 0, so the top margin is lost.
            SetControlThickness(CssClass, "m", cssClasses, Control);
            SetControlThickness(CssClass, "mbl_m", cssClasses, Control);

            // Horizontal placement comes from the item property and vertical placement from the
            // JSON parameters. An empty value leaves the control's current option unchanged.
            if (!string.IsNullOrEmpty(uiomib.MobileLayoutOption))
            {
                Control.HorizontalOptions = GetLayoutOption(uiomib.MobileLayoutOption);
            }
            var MobileVerticalLayoutOption = UIObjectModelHelper.GetItemSpecificJSONValue<string>("MobileVerticalLayoutOption", uiomib.ItemSpecificParamsJSON) ?? "";
            if (!string.IsNullOrEmpty(MobileVerticalLayoutOption))
            {
                Control.VerticalOptions = GetLayoutOption(MobileVerticalLayoutOption);
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Any other text, such as "center", falls through to
        /// Start.
        /// </summary>
        private LayoutOptions GetLayoutOption(string LayoutOption)
        {
            if (LayoutOption == "Start")
            {
                return LayoutOptions.Start;
            }
            else if (LayoutOption == "Center")
            {
                return LayoutOptions.Center;
            }
            else if (LayoutOption == "End")
            {
                return LayoutOptions.End;
            }
            else if (LayoutOption == "Fill")
            {
                return LayoutOptions.Fill;
            }
            else if (LayoutOption == "StartAndExpand")
            {
                return LayoutOptions.StartAndExpand;
            }
            else if (LayoutOption == "CenterAndExpand")
            {
                return LayoutOptions.CenterAndExpand;
            }
            else if (LayoutOption == "EndAndExpand")
            {
                return LayoutOptions.EndAndExpand;
            }
            else if (LayoutOption == "FillAndExpand")
            {
                return LayoutOptions.FillAndExpand;
            }

            return LayoutOptions.Start;
        }

        /// <summary>
        /// The side value is the text after the first "-": "mt-5" gives top 5 and "mbl_mb-12" gives
        /// bottom 12. A non-integer value makes int.Parse throw. The Contains pre-checks only gate
        /// the search; the StartsWith test on each token decides.
        /// </summary>
        private void SetControlThickness(string CssClass, string Prefix, string[] strCssClassArr, View Control)
        {
            var ctlThickness = new Thickness(0, 0, 0, 0);
            bool DoSetting = false;
            if (CssClass.Contains(Prefix + "t"))
            {
                var t = strCssClassArr.FirstOrDefault(o => o.StartsWith(Prefix + "t-"));
                if (!string.IsNullOrEmpty(t))
                {
                    ctlThickness.Top = int.Parse(t.Split('-')[1]);
                    DoSetting = true;
                }
            }
            if (CssClass.Contains(Prefix + "r"))
            {
                var r = strCssClassArr.FirstOrDefault(o => o.StartsWith(Prefix + "r-"));
                if (!string.IsNullOrEmpty(r))
                {
                    ctlThickness.Right = int.Parse(r.Split('-')[1]);
                    DoSetting = true;
                }
            }
            if (CssClass.Contains(Prefix + "b"))
            {
                var b = strCssClassArr.FirstOrDefault(o => o.StartsWith(Prefix + "b-"));
                if (!string.IsNullOrEmpty(b))
                {
                    ctlThickness.Bottom = int.Parse(b.Split('-')[1]);
                    DoSetting = true;
                }
            }
            if (CssClass.Contains(Prefix + "l"))
            {
                var l = strCssClassArr.FirstOrDefault(o => o.StartsWith(Prefix + "l-"));
                if (!string.IsNullOrEmpty(l))
                {
                    ctlThickness.Left = int.Parse(l.Split('-')[1]);
                    DoSetting = true;
                }
            }
            if (DoSetting)
            {
                if (Prefix == "m" || Prefix == "mbl_m")
                {
                    Control.Margin = ctlThickness;
                }
            }
        }

        /// <summary>
        /// Custom buttons receive both the resolved style and its name through their own SetStyle.
        /// Every other view just gets the style that Util.GetStyle returns assigned to Style.
        /// </summary>
        private void SetControlStyle(View Control, string StyleName)
        {
            if (Control is TORSATRAButtonBase)
            {
                (Control as TORSATRAButtonBase).SetStyle(Util.GetStyle(StyleName), StyleName);
            }
            else
            {
                Control.Style = Util.GetStyle(StyleName);
            }
        }

        /// <summary>
        /// Items without a code are not registered. For a repeated code the first container is kept
        /// and later ones are ignored. The container is wrapped in a new GridViewModel so
        /// EvaluateFormEvent can find it by code.
        /// </summary>
        public void AddToGridViewsDict(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            if (!string.IsNullOrEmpty(uiomib.Code))
            {
                if (!ViewModel.GridViewsDict.ContainsKey(uiomib.Code))
                {
                    var grm = new GridViewModel();
                    grm.GridViewContainer = Container;
                    ViewModel.GridViewsDict.Add(uiomib.Code, grm);
                }
            }
        }

        /// <summary>
        /// Same first-wins rule per code as the grid registration: a code already present keeps its
        /// original container.
        /// </summary>
        public void AddToFormFieldsDict(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            if (!string.IsNullOrEmpty(uiomib.Code))
            {
                if (!ViewModel.FormFieldsDict.ContainsKey(uiomib.Code))
                {
                    ViewModel.FormFieldsDict.Add(uiomib.Code, Container);
                }
            }
        }

        /// <summary>
        /// Each dictionary is checked on its own, so a code already in one dictionary can still be
        /// added to the others.
        /// </summary>
        public void AddToFormControlsDict(UIObjectModelItemBase uiomib, View Container, View ContainerParent)
        {
            if (!string.IsNullOrEmpty(uiomib.Code))
            {
                if (!ViewModel.FormControlsDict.ContainsKey(uiomib.Code))
                {
                    ViewModel.FormControlsDict.Add(uiomib.Code, Container);
                }

                if (!ViewModel.FormControlContainersDict.ContainsKey(uiomib.Code))
                {
                    View ContainerElementToSaveInDictionary = ContainerParent;
                    // For form fields, the stored container is one level higher, the view that
                    // wraps ContainerParent, when that parent exists and is a View. Otherwise
                    // ContainerParent itself is stored.
                    if (uiomib.IsFormField == true && ContainerParent.Parent != null && ContainerParent.Parent is View)
                    {
                        ContainerElementToSaveInDictionary = ContainerParent.Parent as View;
                    }
                    ViewModel.FormControlContainersDict.Add(uiomib.Code, ContainerElementToSaveInDictionary);
                }

                if (!ViewModel.FormItemsDict.ContainsKey(uiomib.Code))
                {
                    ViewModel.FormItemsDict.Add(uiomib.Code, uiomib);
                }

                if (!ViewModel.FormStrategiesDict.ContainsKey(uiomib.Code))
                {
                    ViewModel.FormStrategiesDict.Add(uiomib.Code, this);
                }
            }

            // This entry is keyed by the whole class string, not by single tokens, and is made
            // even when the item has no code. The first control with a given class string wins.
            if (!string.IsNullOrEmpty(uiomib.CssClass))
            {
                if (!ViewModel.FormControlsCssDict.ContainsKey(uiomib.CssClass))
                {
                    ViewModel.FormControlsCssDict.Add(uiomib.CssClass, Container);
                }
            }
        }

        public void CallDynamicMethod(string MethodDefinition, object Param)
        {
            // Passes the shared ViewModel along, so the named method runs against this strategy's
            // view model.
            Util.CallDynamicMethod(MethodDefinition, Param, ViewModel);
        }

        /// <summary>
        /// Nothing happens unless three conditions hold. Both AddNewRowSource and
        /// AddNewRowTargetList must be set in the item's JSON parameters. The target must be a code
        /// already registered through AddToGridViewsDict. The source must match the Code of an
        /// entry in FormDataModelList.
        /// </summary>
        public void EvaluateFormEvent(UIOMIFormEditMode fem)
        {
            var AddNewRowSource = UIObjectModelHelper.GetItemSpecificJSONValue<string>("AddNewRowSource", fem.ItemSpecificParamsJSON) ?? "";
            if (!string.IsNullOrEmpty(AddNewRowSource))
            {
                var AddNewRowTargetList = UIObjectModelHelper.GetItemSpecificJSONValue<string>("AddNewRowTargetList", fem.ItemSpecificParamsJSON) ?? "";
                if (!string.IsNullOrEmpty(AddNewRowTargetList) && ViewModel.GridViewsDict.ContainsKey(AddNewRowTargetList))
                {
                    var gvm = ViewModel.GridViewsDict[AddNewRowTargetList];
                    var fdm = ViewModel.FormDataModelList.FirstOrDefault(o => o.Code == AddNewRowSource);
                    if (fdm != null)
                    {
                        // A new rendering engine bound to the same ViewModel adds the row. Focus
                        // is then re-evaluated with no specific control given.
                        var RenderingEngine = new UIRenderingEngine(ViewModel);
                        RenderingEngine.GridViewAddNewRow(gvm, fdm);
                        ViewModel.CheckAutoFocus(null);
                    }
                }
            }
        }
    }
}
