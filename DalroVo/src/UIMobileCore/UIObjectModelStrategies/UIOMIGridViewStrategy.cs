/*
 * Renders a grid view item and, when its JSON parameters carry a data-list-filter-code, puts a
 * filter bar above it: a horizontal strip of predefined filter chips plus a filter button.
 * BeginRender builds the bar and remembers the first default chip. EndRender later loads that
 * default's stored field values into the list filter form and highlights its chip. Tapping a chip
 * marks it as selected, fills the form fields from the chip's JSON and submits the list filter
 * through the ViewModel; the leading chip, whose ID is empty, refreshes the page instead. The form
 * fields can also be read out as a code-to-value dictionary and restored from one.
 */
using CYSANOR.UICorePortable;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.Library.MultiLanguage;

using Newtonsoft.Json;
using SlideOverKit;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIGridViewStrategy : UIOMIContainerStrategy
    {
        /// <summary>
        /// List filter form whose Code matches the grid's data-list-filter-code. It is set in
        /// BeginRender and again in EndRender, and every filter helper below reads it, so it must
        /// be set before they run.
        /// </summary>
        DalroVo.Models.FormDataModel listFilterFormDataModel { get; set; }
        /// <summary>
        /// Chip of the first predefined filter flagged IsDefault, kept so EndRender can highlight
        /// it; it stays null when no item is flagged.
        /// </summary>
        StackLayout frmPredefinedFilterItemDefault { get; set; }
        /// <summary>
        /// Collects each list filter field's current value keyed by its ItemCode; with a repeated
        /// code the later field wins, e.g. two fields coded Status holding "1" and "2" yield
        /// Status="2".
        /// </summary>
        public Dictionary<string, string> GetListFilterAsFormDataDict()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            for (int i = 0; i < listFilterFormDataModel.ItemList.Count; i++)
            {
                UIOMIFormFieldStrategy uiomif = listFilterFormDataModel.ItemList[i];
                string code = uiomif.ItemCode;
                // On a repeated code the stored entry is overwritten and the field is set back to
                // the value just read from it, which leaves the field unchanged.
                if (dict.ContainsKey(code)) { dict[code] = uiomif.GetValue(); uiomif.SetValue(dict[code]); }
                else { dict.Add(code, uiomif.GetValue()); }
            }
            return dict;
        }
        /// <summary>
        /// Inverse of GetListFilterAsFormDataDict: each field takes the value under its code, and
        /// fields whose code is absent are blanked so no earlier value lingers. The form is then
        /// submitted through the ViewModel with the same false argument the chip taps pass.
        /// </summary>
        public void RestoreListFilterAsFormDataDict(Dictionary<string, string> dictFilter)
        {
            for (int i = 0; i < listFilterFormDataModel.ItemList.Count; i++)
            {
                UIOMIFormFieldStrategy uiomif = listFilterFormDataModel.ItemList[i];
                string code = uiomif.ItemCode;
                if (dictFilter.ContainsKey(code)) { uiomif.SetValue(dictFilter[code]); }
                else { uiomif.SetValue(""); }
            }
            ViewModel.ListFilterFormSubmit(listFilterFormDataModel.ListFilter.Code, false);
        }
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            UIOMIGridView uiomd = uiomib as UIOMIGridView;
            // The filter bar is built only when the item carries JSON parameters naming a list
            // filter; otherwise rendering goes straight to the base container logic.
            if (!string.IsNullOrEmpty(uiomd.ItemSpecificHTMLParamsJSON))
            {
                // Any exception while building the bar is caught and dropped, so the grid content
                // is still rendered by base.BeginRender.
                try
                {
                    string lfcode = UIObjectModelHelper.GetItemSpecificJSONValue<string>("data-list-filter-code", uiomd.ItemSpecificHTMLParamsJSON) ?? "";
                    if (!string.IsNullOrEmpty(lfcode))
                    {
                        // Later lines dereference the result, so when no form matches the code,
                        // control lands in the catch below and no bar is added.
                        listFilterFormDataModel = ViewModel.FormDataModelList.FirstOrDefault(o => o.Code == lfcode);
                        // One-row grid: column 0 stretches to hold the scrolling chip strip,
                        // column 1 is a fixed 38-unit slot for the filter button, and the single
                        // row is 38 high to match both.
                        Grid gridFilterBox = new Grid() { Margin = new Thickness(5, 0, 5, 0) };
                        gridFilterBox.ColumnDefinitions = new ColumnDefinitionCollection();
                        gridFilterBox.HorizontalOptions = LayoutOptions.FillAndExpand;
                        gridFilterBox.VerticalOptions = LayoutOptions.Start;
                        gridFilterBox.BackgroundColor = Color.FromHex("F9F9F9");

                        gridFilterBox.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) }); //scroll
                        gridFilterBox.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(38) }); //düğme

                        gridFilterBox.RowDefinitions = new RowDefinitionCollection();
                        gridFilterBox.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(38) }); // yükseklik 38 dp

                        Button btnFilter = new Button() { Text = "\uF0B0", Style = Models.Util.GetStyle("btnMainFilter"), HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center };
                        btnFilter.FontSize = 18; btnFilter.Padding = new Thickness(2, 2, 2, 2); btnFilter.WidthRequest = 38; btnFilter.HeightRequest = 38;
                        btnFilter.Margin = new Thickness(0, 0, 0, 0);
                        gridFilterBox.Children.Add(btnFilter, 1, 0);
                        // The button only toggles the filter panel through the ViewModel and
                        // submits nothing.
                        btnFilter.Clicked += BtnFilter_Clicked;

                        ScrollView svForPredefinedFilterItems = new ScrollView() { HeightRequest = 38, HorizontalOptions = LayoutOptions.Fill, Orientation = ScrollOrientation.Horizontal };
                        StackLayout slForPredefinedFilterItems = new StackLayout();
                        slForPredefinedFilterItems.Orientation = StackOrientation.Horizontal;
                        slForPredefinedFilterItems.Margin = new Thickness(0, 0, 0, 0);
                        // Cleared before the chips are built so a repeat render does not keep a
                        // chip from an earlier strip.
                        frmPredefinedFilterItemDefault = null;
                        // The leading chip has an empty ID, which the tap handler answers with a
                        // page refresh. The Tumu flag gives it a different icon and spacing.
                        StackLayout frmPredefinedFilterItemTumu = GetPredefinedFilterItem(ML.GetText("Tümü", false), "", false, true);
                        slForPredefinedFilterItems.Children.Add(frmPredefinedFilterItemTumu);
                        slForPredefinedFilterItems.HeightRequest = 38;
                        // Chips are appended in list order after the leading chip, so strip index
                        // i+1 holds PredefinedFilterItemList[i].
                        if (listFilterFormDataModel.ListFilter.PredefinedFilterItemList != null && listFilterFormDataModel.ListFilter.PredefinedFilterItemList.Count > 0)
                        {
                            for (int i = 0; i < listFilterFormDataModel.ListFilter.PredefinedFilterItemList.Count; i++)
                            {
                                UIOMIListFilterPredefinedFilterItem fpfi = listFilterFormDataModel.ListFilter.PredefinedFilterItemList[i];
                                StackLayout frmPredefinedFilterItem = GetPredefinedFilterItem(fpfi.Name, fpfi.ID, fpfi.IsUserBased);
                                slForPredefinedFilterItems.Children.Add(frmPredefinedFilterItem);
                                // If several items are flagged default, the first one is kept here,
                                // the one whose fields EndRender applies.
                                if (fpfi.IsDefault && frmPredefinedFilterItemDefault == null) { frmPredefinedFilterItemDefault = frmPredefinedFilterItem; }
                            }
                        }
                        svForPredefinedFilterItems.Content = slForPredefinedFilterItems;
                        gridFilterBox.Children.Add(svForPredefinedFilterItems, 0, 0);
                        
                        // Called only once the leading chip sits in the strip, because
                        // PredefinedFilterSetSelected reaches the strip through the chip's parents
                        // to restyle every chip.
                        PredefinedFilterSetSelected(frmPredefinedFilterItemTumu, "");
                        // The bar is added to the incoming container before base.BeginRender runs,
                        // placing it ahead of the grid content.
                        Container.Children.Add(gridFilterBox);
                    }
                }
                catch(Exception ex)
                {

                }
            }
            // The container returned by the base class is the one that is stretched to fill the
            // space and registered as this grid view's container.
            Container = base.BeginRender(uiomib, Container);
            Container.VerticalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand;
            Container.HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand;

            AddToGridViewsDict(uiomib, Container);

            return Container;
        }
        /// <summary>
        /// Builds one chip: an outer frame holding a horizontal layout of an icon label followed by
        /// a name label. PredefinedFilterSetSelected depends on this shape, finding the name as the
        /// last child and the icon as the second to last. The filter ID is stored in the frame's
        /// ClassId, and the tap recognizer sits on the frame, so the tap handler receives the frame
        /// and reads the ID back from it.
        /// </summary>
        StackLayout GetPredefinedFilterItem(string Name, string ID, bool IsUserBased, bool Tumu = false)
        {
            StackLayout sl = new StackLayout();
            sl.Orientation = StackOrientation.Horizontal;
            sl.Style = Models.Util.GetStyle("slPredefinedFilter");
            sl.HorizontalOptions = LayoutOptions.Start;
            sl.VerticalOptions = LayoutOptions.Center;
                        
            StackLayout frmPredefinedFilterItem = new StackLayout();
            frmPredefinedFilterItem.Style = Models.Util.GetStyle("LinkFrame");
            

            Label lblPredefinedFilterIcon = new Label();
            lblPredefinedFilterIcon.FontSize = 8;
            lblPredefinedFilterIcon.Text = "\uF111";
            double margin = 5;
            // The leading chip gets a larger icon with a smaller top margin: 15 and 2 instead of 8
            // and 5.
            if (Tumu)
            { lblPredefinedFilterIcon.FontSize = 15; lblPredefinedFilterIcon.Text = "\uF0C9"; margin = 2; }
            lblPredefinedFilterIcon.Margin = new Thickness(0, margin, 0, 0);
            lblPredefinedFilterIcon.Style = Models.Util.GetStyle("lblPredefinedFilterIcon");
            // Items that are not user based switch to the system icon style, replacing the style
            // set just above.
            if (!IsUserBased){ lblPredefinedFilterIcon.Style = Models.Util.GetStyle("lblPredefinedFilterIconSystem"); }
            sl.Children.Add(lblPredefinedFilterIcon);

            Label lblFilter = new Label();
            lblFilter.Text = Name;
            lblFilter.Style = Models.Util.GetStyle("lnkHyperLinkPassive");
            sl.Children.Add(lblFilter);
            sl.Margin = new Thickness(0, 0, 0, 2);
            TapGestureRecognizer tgr = new TapGestureRecognizer();
            frmPredefinedFilterItem.ClassId = ID;
            frmPredefinedFilterItem.GestureRecognizers.Add(tgr);
            tgr.Tapped += TgrPredefinedFilterDefault_Tapped;
            frmPredefinedFilterItem.Children.Add(sl);
            frmPredefinedFilterItem.Margin = new Thickness(0, 0);
            frmPredefinedFilterItem.VerticalOptions = LayoutOptions.Center;
            
            return frmPredefinedFilterItem;
        }

        private void BtnFilter_Clicked(object sender, EventArgs e)
        {
            ViewModel.ToggleFilter();
        }

        /// <summary>
        /// The sender is the outer chip frame, because the recognizer was attached to it. The chip
        /// is highlighted first. A non-empty ID then loads that filter's saved field values and
        /// submits the list filter, while the empty-ID leading chip only refreshes the page and
        /// leaves the fields as they are.
        /// </summary>
        private void TgrPredefinedFilterDefault_Tapped(object sender, EventArgs e)
        {
            StackLayout frm = sender as StackLayout;
            string ID = frm.ClassId;
            PredefinedFilterSetSelected(frm, ID);
            if (!string.IsNullOrEmpty(ID))
            {
                SetPredefinedFilterFields(ID);
                ViewModel.ListFilterFormSubmit(listFilterFormDataModel.ListFilter.Code, false);
            }
            else
            {
                ViewModel.RefreshPage(true);
            }
        }

        /// <summary>
        /// Finds the predefined filter by ID and parses its ListFilterContentJSON as a flat
        /// code-to-value map; the ID is expected to match an item. Every field is overwritten: e.g.
        /// content {"Status":"1"} over fields Status and City sets Status to "1" and City to "".
        /// </summary>
        private void SetPredefinedFilterFields(string ID)
        {
            Dictionary<string, string> dict = JsonConvert.DeserializeObject<Dictionary<string, string>>(listFilterFormDataModel.ListFilter.PredefinedFilterItemList.FirstOrDefault(o => o.ID == ID).ListFilterContentJSON);
                        
            for (int i = 0; i < listFilterFormDataModel.ItemList.Count; i++)
            {
                UIOMIFormFieldStrategy uiomif = listFilterFormDataModel.ItemList[i];
                string code = uiomif.ItemCode;
                if (dict.ContainsKey(code)) { uiomif.SetValue(dict[code]); }
                else { uiomif.SetValue(""); }
            }
        }
        /// <summary>
        /// Highlights one chip and resets the rest: every chip in the strip gets the passive frame
        /// and name styles, then the given chip gets the active ones. Only the first (leading) chip
        /// has its icon restyled to passive, and an icon is made active only when ID is empty, that
        /// is, when the leading chip is selected. frm must already be inside the strip.
        /// </summary>
        void PredefinedFilterSetSelected(StackLayout frm, string ID)
        {
            StackLayout sl = frm.Children[0] as StackLayout;
            Label lblFilter = sl.Children[sl.Children.Count - 1] as Label;

            // sl's parent is the chip frame, and that frame's parent is the horizontal strip
            // holding all chips.
            StackLayout slp = sl.Parent.Parent as StackLayout;
            for (int i = 0; i < slp.Children.Count; i++)
            {
                StackLayout frmi = slp.Children[i] as StackLayout;
                frmi.Style = Models.Util.GetStyle("LinkFrame");
                StackLayout sli = frmi.Children[0] as StackLayout; // this is the first and just 1 stack layout that gets added to each item
                Label lblFilteri = sli.Children[sli.Children.Count - 1] as Label;
                lblFilteri.Style = Models.Util.GetStyle("lnkHyperLinkPassive"); // this is a label that contains the name of the filter item
                if (i == 0) { Label lblPredefinedFilterIcon = sli.Children[sli.Children.Count - 2] as Label; lblPredefinedFilterIcon.Style = Models.Util.GetStyle("lnkHyperLinkPassive"); }// this Lable shows a specific icon indicating that it is a filter
            }
            frm.Style = Models.Util.GetStyle("LinkFrameActive");
            lblFilter.Style = Models.Util.GetStyle("lnkHyperLink");
            if (string.IsNullOrEmpty(ID))
            {
                Label lblPredefinedFilterIcon = sl.Children[sl.Children.Count - 2] as Label;
                lblPredefinedFilterIcon.Style = Models.Util.GetStyle("lnkHyperLink");
            }
        }

        /// <summary>
        /// Once rendering finishes, applies the first IsDefault predefined filter, the same one
        /// BeginRender captured. The form fields receive its stored values and its chip replaces
        /// the leading chip as the highlighted one. No submit is made here. Exceptions are caught
        /// and dropped as in BeginRender, and the base EndRender runs in every case.
        /// </summary>
        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            UIOMIGridView uiomd = uiomib as UIOMIGridView;
            if (!string.IsNullOrEmpty(uiomd.ItemSpecificHTMLParamsJSON))
            {
                try
                {
                    string lfcode = UIObjectModelHelper.GetItemSpecificJSONValue<string>("data-list-filter-code", uiomd.ItemSpecificHTMLParamsJSON) ?? "";
                    if (!string.IsNullOrEmpty(lfcode))
                    {
                        listFilterFormDataModel = ViewModel.FormDataModelList.FirstOrDefault(o => o.Code == lfcode);
                        //Predefined Filter Set
                        
                        if (listFilterFormDataModel.ListFilter.PredefinedFilterItemList != null && listFilterFormDataModel.ListFilter.PredefinedFilterItemList.Count > 0)
                        {
                            UIOMIListFilterPredefinedFilterItem fpfi = listFilterFormDataModel.ListFilter.PredefinedFilterItemList.FirstOrDefault(o => o.IsDefault);
                            if (fpfi != null)
                            {
                                SetPredefinedFilterFields(fpfi.ID);
                                // The chip reference is null when BeginRender found no default or
                                // did not build the bar; in that case only the field values are
                                // set.
                                if (frmPredefinedFilterItemDefault != null)
                                {
                                    PredefinedFilterSetSelected(frmPredefinedFilterItemDefault, fpfi.ID);
                                }
                            }
                        }
                        
                    }
                }
                catch(Exception ex)
                {

                }
            }
            base.EndRender(uiomib, Container);
        }

        /// <summary>
        /// Reports true for every grid view item.
        /// </summary>
        public override bool ItemHasScrollView()
        {
            return true;
        }
    }
}
