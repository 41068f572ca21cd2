/*
 * Picks the rendering strategy for one object-model item by comparing its ItemType string with the
 * names of EnmObjectModelItemTypes values, and returns a new strategy instance on each call. The
 * checks run from top to bottom and the first equal name wins. Several item types share one
 * strategy class. An ItemType that matches none of the listed names yields null, which callers
 * must handle before using the result.
 */
using System;
using System.Collections.Generic;
using CYSANOR.UICorePortable.UIObjectModelItems;
using CYSANOR.UICorePortable.UIObjectModelItems.Types;
using DalroVo.Library.MultiLanguage;
using DalroVo.UIMobileCore.UIObjectModelStrategies;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore
{
    /// <summary>
    /// Holds no state, and its only member is static, so it is used without creating an instance.
    /// </summary>
    public class UIObjectModelFactory
    {
        /// <summary>
        /// The comparison is C#'s ordinal, case-sensitive string equality, so an ItemType of
        /// "container" would not match Container and would end in null; a null uiomi throws
        /// NullReferenceException on the first check.
        /// </summary>
        public static UIObjectModelItemStrategyBase CreateUIObjectModelStrategy(UIObjectModelItemBase uiomi)
        {

            // HREF types
            if (uiomi.ItemType == EnmObjectModelItemTypes.InputTypeButton.ToString()) { return new UIOMIButtonStrategy(); }
            // Image inputs and anchor tags get the same button strategy as buttons, so a change to
            // UIOMIButtonStrategy affects all three item types.
            if (uiomi.ItemType == EnmObjectModelItemTypes.InputTypeImage.ToString()) { return new UIOMIButtonStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.ATag.ToString()) { return new UIOMIButtonStrategy(); }




            // Generic Containers
            if (uiomi.ItemType == EnmObjectModelItemTypes.BreadCrumbs.ToString()) { return new UIOMIBreadCrumbsStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.Container.ToString()) { return new UIOMIContainerStrategy(); }
            // D_Container shares the container strategy with Container; Li and UI further down map
            // to it as well.
            if (uiomi.ItemType == EnmObjectModelItemTypes.D_Container.ToString()) { return new UIOMIContainerStrategy(); }



            // Form Types
            if (uiomi.ItemType == EnmObjectModelItemTypes.TORSATRACheckBox.ToString()) { return new UIOMICheckBoxStrategy(); }

            if (uiomi.ItemType == EnmObjectModelItemTypes.TORSATRASwitch.ToString()) { return new UIOMISwitchStrategy(); }


            if (uiomi.ItemType == EnmObjectModelItemTypes.D_FormEditMode.ToString()) { return new UIOMIFormEditModeStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.D_FormViewMode.ToString()) { return new UIOMIFormViewModeStrategy(); }


            // D_DataGrid is drawn by the grid view strategy, while D_DataList below uses the list
            // view strategy.
            if (uiomi.ItemType == EnmObjectModelItemTypes.D_DataGrid.ToString()) { return new UIOMIGridViewStrategy(); }


            if (uiomi.ItemType == EnmObjectModelItemTypes.TORSATRAPicture.ToString()) { return new UIOMIImageViewStrategy(); }



            //List Types
            if (uiomi.ItemType == EnmObjectModelItemTypes.D_DataList.ToString()) { return new UIOMIListViewStrategy(); }




            // LIVELIST

            if (uiomi.ItemType == EnmObjectModelItemTypes.D_LiveList.ToString()) { return new UIOMISelectListStrategy(); }

            // LIVETREELIST

            if (uiomi.ItemType == EnmObjectModelItemTypes.D_LiveTreeList.ToString()) { return new UIOMITreeListStrategy(); }

            // SELECTLIST

            if (uiomi.ItemType == EnmObjectModelItemTypes.D_StaticList.ToString()) { return new UIOMISelectListStrategy(); }

            // MULTISELECTLIST

            if (uiomi.ItemType == EnmObjectModelItemTypes.MultiSelectList.ToString()) { return new UIOMIMultiSelectListStrategy(); }



            // D_StaticCheckBoxList gets the radio-button list strategy, not the check box strategy
            // used for TORSATRACheckBox; D_LiveList and D_StaticList above both share the select
            // list strategy.
            if (uiomi.ItemType == EnmObjectModelItemTypes.D_StaticCheckBoxList.ToString()) { return new UIOMIRadioButtonListStrategy(); }

            if (uiomi.ItemType == EnmObjectModelItemTypes.Span.ToString()) { return new UIOMILabelStrategy(); }

            if (uiomi.ItemType == EnmObjectModelItemTypes.Header.ToString()) { return new UIOMIHeaderStrategy(); }


            // Link Containers
            if (uiomi.ItemType == EnmObjectModelItemTypes.LeftHyperLink.ToString()) { return new UIOMIHyperLinkStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.HyperLink.ToString()) { return new UIOMIHyperLinkStrategy(); }


            if (uiomi.ItemType == EnmObjectModelItemTypes.Li.ToString()) { return new UIOMIContainerStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.D_ListExportButton.ToString()) { return new UIOMIListExportButtonStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.D_ListFilter.ToString()) { return new UIOMIListFilterStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.UI.ToString()) { return new UIOMIContainerStrategy(); }

            // Input Types
            if (uiomi.ItemType == EnmObjectModelItemTypes.TORSATRATextArea.ToString()) { return new UIOMITextAreaStrategy(); }
            // Several input kinds fall back to the plain text field strategy: text and password
            // inputs here, and below the date picker, both sliders and the hidden input.
            if (uiomi.ItemType == EnmObjectModelItemTypes.InputTypeText_Or_PWD.ToString()) { return new UIOMITextFieldStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.AutoCompleteTextBox.ToString()) { return new UIOMITextFieldAutoCompleteStrategy(); }
            // Only the date-time picker gets the date strategy; TextBoxDatePicker on the next line
            // uses the plain text field strategy.
            if (uiomi.ItemType == EnmObjectModelItemTypes.TextBoxDateTimePicker.ToString()) { return new UIOMITextFieldDateStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.TextBoxDatePicker.ToString()) { return new UIOMITextFieldStrategy(); }

            if (uiomi.ItemType == EnmObjectModelItemTypes.TextBoxDateRangeDatePicker.ToString()) { return new UIOMITextFieldDateRangeStrategy(); }


            if (uiomi.ItemType == EnmObjectModelItemTypes.TORSATRATextBoxSlider.ToString()) { return new UIOMITextFieldStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.TORSATRATextBoxRangeSlider.ToString()) { return new UIOMITextFieldStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.TextBoxTimePicker.ToString()) { return new UIOMITextFieldTimeStrategy(); }

            // TORSATRAInputTypeHidden gets a text field strategy, whereas HiddenField below has
            // its own hidden field strategy.
            if (uiomi.ItemType == EnmObjectModelItemTypes.TORSATRAInputTypeHidden.ToString()) { return new UIOMITextFieldStrategy(); }

            // Menu Types
            if (uiomi.ItemType == EnmObjectModelItemTypes.MenuList.ToString()) { return new UIOMITopMenuStrategy(); }
            // Top and left menus each have one strategy for the list and another for its entries,
            // so a menu list and each of its items are matched separately.
            if (uiomi.ItemType == EnmObjectModelItemTypes.MenuItem.ToString()) { return new UIOMITopMenuItemStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.LeftMenuList.ToString()) { return new UIOMILeftMenuStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.LeftMenuItem.ToString()) { return new UIOMILeftMenuItemStrategy(); }

            // Editor Types
            if (uiomi.ItemType == EnmObjectModelItemTypes.FormField.ToString()) { return new UIOMIFormFieldStrategy(); }
            if (uiomi.ItemType == EnmObjectModelItemTypes.HiddenField.ToString()) { return new UIOMIHiddenFieldStrategy(); }

            // Reached when no name matched; the caller receives null rather than an exception.
            return null;
        }
    }
}
