/*
 * Turns a server-sent UI object model into Xamarin.Forms views, and turns grid-view responses into
 * mobile card lists whose edits and taps it then handles. Render decides whether the page scrolls
 * as a whole and sets ViewModel.HasMobileScroll. RenderUIObjectModelItemList then walks the item
 * tree, asking UIObjectModelFactory for a strategy per item and calling BeginRender, the children,
 * then EndRender. RenderGridView reads that same flag to choose between bindable StackLayout cards
 * and a pull-to-refresh ListView; each card binds to one ListViewItem by index paths. The event
 * handlers write edits into both GridViewResponse.RowList and GridViewModel.ItemList, add or
 * delete rows by GUID and re-render, and EvaluateLink dispatches pipe-separated link strings.
 */
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using CYSANOR.UICorePortable.UIObjectModelItems.Types;
using DalroVo.CustomControls;
using DalroVo.Models;
using DalroVo.UIMobileCore.UIObjectModelStrategies;
using DalroVo.ViewModels;
using DalroVo.Views;
using Refractored.XamForms.PullToRefresh;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore
{
    /// <summary>
    /// Its only state is the view model and the pipe placeholder. The row and autocomplete handlers
    /// therefore create fresh engines over the same view model to re-render, and those behave
    /// exactly like this one.
    /// </summary>
    public class UIRenderingEngine
    {
        /// <summary>
        /// Shared with every strategy created during rendering. It supplies the page view (back
        /// button, slide menu, navigation), FormDataModelList, FormControlsDict, and
        /// HasMobileScroll, the flag that links Render to RenderGridView.
        /// </summary>
        public BaseViewModel ViewModel { get; set; }

        /// <summary>
        /// Replaces "|" inside link titles while Value2 is assembled, and EvaluateLink turns it
        /// back after splitting. Both sides read this same field, so it must not itself contain "|"
        /// and must not change between a render and the tap on that card.
        /// </summary>
        public string PipeCharEncode = "[Pipe]";

        /// <summary>
        /// Only stores the view model; nothing is built until Render or RenderGridView is called.
        /// </summary>
        public UIRenderingEngine(BaseViewModel ViewModel)
        {
            this.ViewModel = ViewModel;
        }

        /// <summary>
        /// Container must be a Grid or a StackLayout, because AddItemToContainer adds to no other
        /// layout type; with any other layout the page stays empty after being cleared.
        /// </summary>
        public void Render(UIObjectModel uiom, Layout<View> Container)
        {
            // Clearing first lets the same container be rendered again without old views
            // remaining.
            Container.Children.Clear();

            // Every top-level item goes into this inner stack; only whether it sits inside a
            // ScrollView varies.
            var ActualContainer = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };

            ViewModel.View.HideBackButton();

            // Missing ParamDict or a missing key gives false. A present "MobileScroll" value must
            // be a boxed bool, since the direct (bool) cast throws InvalidCastException for any
            // other type.
            var ForceMobileScroll = uiom.ParamDict != null && uiom.ParamDict.ContainsKey("MobileScroll") && (bool)uiom.ParamDict["MobileScroll"];
            // Reset before the check so a previous page's value does not leak into this render;
            // RenderGridView reads it to pick the list layout.
            ViewModel.HasMobileScroll = false;

            // Page-level scrolling is added only when no item scrolls on its own, or when the
            // server forces it via "MobileScroll"; nested scroll views would fight over gestures.
            if (!CheckUIObjectModelItemListHasScrollView(uiom.Children) | ForceMobileScroll)
            {
                // Wraps the inner stack so the whole page scrolls as one area.
                var sv = new ScrollView { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
                AddItemToContainer(Container, sv);
                sv.Content = ActualContainer;
                // Set before the items render, so any grid view built during this render lays its
                // cards out in a bindable StackLayout rather than a ListView.
                ViewModel.HasMobileScroll = true;
            }
            else
            {
                // Without page scrolling the stack sits directly in the container, and scrolling
                // is left to items that scroll on their own, such as a grid's ListView.
                AddItemToContainer(Container, ActualContainer);
            }

            // Top-level items render with no parent and no form code; form codes are introduced
            // further down by form and filter items.
            RenderUIObjectModelItemList(uiom.Children, ActualContainer);
        }

        /// <summary>
        /// Recurses into children only for items that do not scroll themselves; items without a
        /// strategy, and their children, are skipped.
        /// </summary>
        bool CheckUIObjectModelItemListHasScrollView(List<UIObjectModelItemBase> uiomiList)
        {
            // A null or empty list yields false.
            bool HasScrollView = false;
            if (uiomiList != null)
            {
                for (int i = 0; i < uiomiList.Count; i++)
                {
                    // A fresh strategy is created only to ask ItemHasScrollView; it is not the
                    // instance used later for rendering.
                    var uiomisBase = UIObjectModelFactory.CreateUIObjectModelStrategy(uiomiList[i]);
                    if (uiomisBase != null)
                    {
                        // Example: for [A with child B, C] where only B scrolls, A answers false,
                        // the recursion into A's children finds B, and the result is true.
                        if (uiomisBase.ItemHasScrollView())
                        {
                            HasScrollView = true;
                        }
                        else
                        {
                            // Because of the short-circuit, once any item has answered true, the
                            // children of later siblings are no longer searched.
                            HasScrollView = HasScrollView || CheckUIObjectModelItemListHasScrollView(uiomiList[i].Children);
                        }
                    }
                }
            }
            return HasScrollView;
        }

        /// <summary>
        /// Parent is written into each child so strategies can walk upward. FormEditModeCode is the
        /// code of the nearest enclosing form or filter, and it decides which FormDataModel the
        /// fields bind to.
        /// </summary>
        void RenderUIObjectModelItemList(List<UIObjectModelItemBase> uiomiList, Layout<View> Container, UIObjectModelItemBase Parent = null, string FormEditModeCode = null)
        {
            if (uiomiList != null)
            {
                // Collected per call, so each nesting level fires its own select-list changes
                // after that level and all its subtrees have rendered.
                var AllSelectListStrategies = new List<UIOMISelectListStrategy>();

                for (int i = 0; i < uiomiList.Count; i++)
                {
                    // Top-level items, called with a null Parent, keep whatever Parent they
                    // already had.
                    if (Parent != null)
                    {
                        uiomiList[i].Parent = Parent;
                    }

                    // Items the factory cannot map return null and are skipped together with their
                    // whole subtree.
                    var uiomis = UIObjectModelFactory.CreateUIObjectModelStrategy(uiomiList[i]);
                    if (uiomis != null)
                    {
                        // The strategy receives the view model, the current form code, and the
                        // item's code and data type before BeginRender runs, so it can use them
                        // while building its views.
                        uiomis.ViewModel = ViewModel;
                        uiomis.FormEditModeCode = FormEditModeCode;
                        uiomis.ItemCode = uiomiList[i].Code;
                        uiomis.DataType = uiomiList[i].DataType;

                        // A missing key or a null value means false, so filters go to the
                        // slide-out page by default.
                        var RenderInPage = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("RenderInPage", uiomiList[i].ItemSpecificParamsJSON) ?? false;
                        Layout<View> RenderContainer = null;
                        // Filters render into the slide-out filter page unless "RenderInPage" is
                        // set; that container is cleared first so filters do not pile up on
                        // re-render.
                        if (uiomiList[i].ItemType == EnmObjectModelItemTypes.D_ListFilter.ToString() && !RenderInPage)
                        {
                            // Requires the view's SlideMenu to be a FilterPage, because its item
                            // container becomes the render target.
                            RenderContainer = (ViewModel.View.SlideMenu as FilterPage).GetItemContainer();
                            RenderContainer.Children.Clear();
                            // Shows the header button that opens the filter page, since the filter
                            // is not on the page itself.
                            ViewModel.View.ShowRightButton();
                        }
                        else
                        {
                            RenderContainer = Container;
                        }

                        // BeginRender returns the layout that should receive this item's children;
                        // it can differ from RenderContainer when the item wraps its children.
                        var NewContainer = uiomis.BeginRender(uiomiList[i], RenderContainer);

                        // Registers one data model per form or filter code, reused on re-render;
                        // the code then passes to later siblings and their children so their
                        // fields bind to it.
                        if (uiomiList[i].ItemType == EnmObjectModelItemTypes.D_FormEditMode.ToString() || uiomiList[i].ItemType == EnmObjectModelItemTypes.D_ListFilter.ToString())
                        {
                            var mdm = ViewModel.FormDataModelList.FirstOrDefault(o => o.Code == uiomis.ItemCode);
                            if (mdm == null)
                            {
                                // A filter's data model also keeps the filter item itself, so the
                                // filter definition travels with its values.
                                mdm = new FormDataModel(uiomis.ItemCode, uiomiList[i].ItemType);
                                if (uiomiList[i].ItemType == EnmObjectModelItemTypes.D_ListFilter.ToString())
                                {
                                    mdm.ListFilter = uiomiList[i] as UIOMIListFilter;
                                }
                                ViewModel.FormDataModelList.Add(mdm);
                            }

                            // Reassigns only this call's parameter: later siblings and all nested
                            // children see the new code, while the caller's level keeps its own.
                            FormEditModeCode = uiomiList[i].Code;
                        }

                        // Select lists are gathered here and fired only after the loop, as noted
                        // below.
                        if (uiomis is UIOMISelectListStrategy)
                        {
                            AllSelectListStrategies.Add(uiomis as UIOMISelectListStrategy);
                        }

                        // Children render into the container returned by BeginRender, before
                        // EndRender, so the parent can wrap them.
                        RenderUIObjectModelItemList(uiomiList[i].Children, NewContainer, uiomiList[i], FormEditModeCode);
                        // EndRender gets the original RenderContainer, not the child container
                        // from BeginRender.
                        uiomis.EndRender(uiomiList[i], RenderContainer);
                    }
                }

                // Runs only after the whole list has rendered, so dependent controls exist before
                // the selection change fires.
                for (int i = 0; i < AllSelectListStrategies.Count; i++)
                {
                    // Fires in render order, so an earlier list's change handler runs before a
                    // later one's.
                    AllSelectListStrategies[i].SelectedIndexChanged();
                }
            }
        }

        /// <summary>
        /// Static so any code can place a view the same way. For a Grid the new view goes to column
        /// Children.Count on row 0, for example a grid holding two views puts the third in column
        /// 2. Any layout other than Grid or StackLayout silently receives nothing.
        /// </summary>
        public static void AddItemToContainer(Layout<View> Container, View Item)
        {
            // Grid children go into the next column on row 0, so grid containers lay items out
            // side by side.
            if (Container is Grid)
            {
                // FillAndExpand is forced only for grid children, so each fills its column.
                Item.HorizontalOptions = LayoutOptions.FillAndExpand;
                Grid grid = Container as Grid;
                var ColCount = grid.Children.Count;
                grid.Children.Add(Item, ColCount, 0);
            }
            // Grid and StackLayout are unrelated types, so at most one of the two branches runs
            // for a given container.
            if (Container is StackLayout)
            {
                Container.Children.Add(Item);
            }
        }

        /// <summary>
        /// Rebuilds GridViewContainer from GridViewModel.GridViewResponse in four steps: optional
        /// summary, empty-list message, one ListViewItem per row, then one card template shared by
        /// all rows. Every row's CellList is read by header position n, so each row needs at least
        /// HeaderList.Count cells.
        /// </summary>
        public void RenderGridView(GridViewModel GridViewModel)
        {
            GridViewModel.GridViewContainer.Children.Clear();
            UIOMIGridViewResponse gvResp = GridViewModel.GridViewResponse;

            // The summary appears only when it has at least one item; a null summary or an empty
            // summary list shows nothing.
            if (gvResp.ListSummary != null && gvResp.ListSummary.ItemList.Count > 0)
            {
                // List Summary
                var ListSummaryContainer = new StackLayout() { Margin = new Thickness(10, 0, 10, 0) };
                ListSummaryContainer.BackgroundColor = Color.FromHex("FFFFFF");

                var ListSummaryGrid = new Grid() { Margin = new Thickness(5, 5, 5, 5) };
                ListSummaryGrid.ColumnDefinitions = new ColumnDefinitionCollection();
                ListSummaryGrid.BackgroundColor = Color.FromHex("F9F9F9");

                // Two equal star columns: titles on the left, values on the right.
                ListSummaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
                ListSummaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });

                ListSummaryGrid.RowDefinitions = new RowDefinitionCollection();
                // Summary item j gets its own auto-height row j, with its title in column 0 and
                // its value in column 1.
                for (int j = 0; j < gvResp.ListSummary.ItemList.Count; j++)
                {
                    ListSummaryGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    // Title
                    Label lblTitle = new Label() { Style = Util.GetStyle("lblListViewTitle"), Margin = new Thickness(5, 5, 5, 5) };
                    lblTitle.Text = gvResp.ListSummary.ItemList[j].Title;
                    ListSummaryGrid.Children.Add(lblTitle, 0, j);
                    // Value
                    Label lblValue = new Label() { Style = Util.GetStyle("lblListViewValue"), Margin = new Thickness(5, 5, 5, 5) };
                    lblValue.Text = gvResp.ListSummary.ItemList[j].Value;
                    ListSummaryGrid.Children.Add(lblValue, 1, j);
                }

                ListSummaryContainer.Children.Add(ListSummaryGrid);
                GridViewModel.GridViewContainer.Children.Add(ListSummaryContainer);
            }

            // The message comes from the response's Description; the empty list below is still
            // built and added under it.
            if (gvResp.RowList.Count == 0)
            {
                // Empty List
                var EmptyListContainer = new StackLayout() { Margin = new Thickness(10, 0, 10, 0) };
                EmptyListContainer.BackgroundColor = Color.FromHex("FFFFFF");

                var NoResultLabel = new Label() { Style = Util.GetStyle("lblListViewTitle"), Margin = new Thickness(5, 5, 5, 5) };
                NoResultLabel.HorizontalTextAlignment = TextAlignment.Center;
                NoResultLabel.Text = gvResp.Description;

                EmptyListContainer.Children.Add(NoResultLabel);
                GridViewModel.GridViewContainer.Children.Add(EmptyListContainer);
            }

            //Mobile Scroll: Pull to Refresh
            var RefreshIsBusyBinding = new Binding("GridViewIsBusy");
            RefreshIsBusyBinding.Mode = BindingMode.TwoWay;
            var RefreshBinding = new Binding("GridViewRefreshCommand");
            var pullToRefresh = new PullToRefreshLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
            pullToRefresh.IsPullToRefreshEnabled = true;
            pullToRefresh.RefreshColor = Color.FromHex("#727cf5");
            pullToRefresh.SetBinding(PullToRefreshLayout.IsRefreshingProperty, RefreshIsBusyBinding);
            pullToRefresh.SetBinding(PullToRefreshLayout.RefreshCommandProperty, RefreshBinding);


            // Used only when the page does not scroll as a whole; otherwise the cards go into a
            // bindable StackLayout.
            var lv = new ListView();
            lv.VerticalOptions = LayoutOptions.FillAndExpand;

            List<ListViewItem> lvItems = new List<ListViewItem>();

            // Reverses RowList in place once; a re-render of the same rows, after a row is added or
            // deleted or an autocomplete is chosen, keeps that order.
            if (GridViewModel.GridViewResponse.RenderInReverseOrder && GridViewModel.ReversedRowList != gvResp.RowList)
            {
                gvResp.RowList.Reverse();
                // The check compares references, so a new response with a new RowList object is
                // reversed again, while the same list object is left as it is.
                GridViewModel.ReversedRowList = gvResp.RowList;
            }

            // Star weights for the label and value columns. They feed both the pixel widths below
            // and the card template's column definitions, so both follow the same ratio.
            var labelColWidth = 5;
            var valueColWidth = 7;
            if (gvResp.ParamDict != null)
            {
                if (gvResp.ParamDict.ContainsKey("LabelColWidth"))
                {
                    // JSON numbers arrive boxed as long, so they are unboxed as long before
                    // narrowing to int; a direct (int) cast would throw.
                    labelColWidth = (int)(long)gvResp.ParamDict["LabelColWidth"];
                }
                if (gvResp.ParamDict.ContainsKey("ValueColWidth"))
                {
                    valueColWidth = (int)(long)gvResp.ParamDict["ValueColWidth"];
                }
            }
            // Read once per render; later changes of the page width do not update widths already
            // assigned.
            double mainPageWidth = Application.Current.MainPage.Width;
            var listviewPageWidth = mainPageWidth - 60;
            // Splits the usable width by the two weights, e.g. 420 page width minus 60 gives 360;
            // with the default 5:7 the label gets 150 and the value 210.
            var labelColWidthSize = listviewPageWidth * (labelColWidth) / (labelColWidth + valueColWidth);
            var valueColWidthSize = listviewPageWidth * (valueColWidth) / (labelColWidth + valueColWidth);

            // Index is the row's position in RowList after any reversal. Template bindings and
            // every handler use it to index both RowList and ItemList, so the two lists must stay
            // in the same order.
            for (int c = 0; c < gvResp.RowList.Count; c++)
            {
                ListViewItem lvi = new ListViewItem();
                lvi.ItemRowList = new List<ListViewItemRow>();
                lvi.Index = c;

                // One ListViewItemRow per header in header order, so ItemRowList[n], HeaderList[n]
                // and CellList[n] all describe the same column; the template binds by that n.
                for (int n = 0; n < gvResp.HeaderList.Count; n++)
                {
                    ListViewItemRow lviRow = new ListViewItemRow();
                    lviRow.IsVisible = true;
                    // A null header text becomes empty, and empty titles get no row number.
                    lviRow.Title = gvResp.HeaderList[n].Text ?? "";
                    if (!string.IsNullOrEmpty(lviRow.Title) && GridViewModel.GridViewResponse.ShowRowNumbers)
                    {
                        int rowIndex = c + 1;
                        // Numbers count down when reversed, e.g. with 5 rows the first card shows
                        // "5." so each row keeps the number it had in server order.
                        if (GridViewModel.GridViewResponse.RenderInReverseOrder)
                        {
                            rowIndex = gvResp.RowList.Count - (c);
                        }
                        lviRow.Title = rowIndex.ToString() + ". " + lviRow.Title;
                    }
                    lviRow.Code = gvResp.HeaderList[n].Code ?? "";
                    // Only date, time and switch cells set these below; KeepGridEdits later copies
                    // back exactly the rows where one of them is non-null.
                    lviRow.ValueDateTime = null;
                    lviRow.ValueTimeSpan = null;
                    lviRow.ValueBool = null;

                    // Stamps each cell with its header code so edit handlers can find the cell by
                    // Code later.
                    gvResp.RowList[c].CellList[n].Code = lviRow.Code;
                    // A cell's Value wins over its Text; either becomes a string, and null becomes
                    // empty.
                    if (gvResp.RowList[c].CellList[n].Value != null)
                    { lviRow.Value = gvResp.RowList[c].CellList[n].Value.ToString(); }
                    else
                    { lviRow.Value = gvResp.RowList[c].CellList[n].Text ?? ""; }

                    if (!string.IsNullOrEmpty(lviRow.Value))
                    {
                        // Only bold tags and <br/> are handled for plain columns:
                        // "<b>Total</b><br/>5" becomes "Total" and "5" on two lines. Any other tag
                        // stays as literal text.
                        if (gvResp.HeaderList[n].CellType == "GridViewColumn" && lviRow.Value.Contains("<"))
                        {
                            lviRow.Value = lviRow.Value.Replace("<b>", "").Replace("</b>", "").Replace("<br/>", "\n");
                        }
                        if (gvResp.HeaderList[n].CellType == "GridViewTextFieldDateColumn")
                        {
                            // The parsed date goes to the picker's binding; a date cell counts as
                            // a form field only when it has a value, though the later check marks
                            // it anyway.
                            lviRow.ValueDateTime = Util.ParseDateTime(lviRow.Value.ToString());
                            lviRow.IsFormField = true;
                        }
                        else if (gvResp.HeaderList[n].CellType == "GridViewTextFieldTimeColumn")
                        {
                            // TimeSpan.Parse throws a FormatException on text it cannot read,
                            // which ends the whole render.
                            lviRow.ValueTimeSpan = TimeSpan.Parse(lviRow.Value.ToString());
                        }
                        if (gvResp.HeaderList[n].CellType == "GridViewSwitchColumn")
                        {
                            // Only the exact string "1" is on; "0", "true" and anything else are
                            // off.
                            lviRow.ValueBool = lviRow.Value.ToString() == "1";
                            lviRow.IsFormField = true;
                        }
                    }

                    // These input columns are form fields whether or not they hold a value.
                    if (gvResp.HeaderList[n].CellType == "GridViewTextBoxColumn"
                        || gvResp.HeaderList[n].CellType == "GridViewTextFieldDateColumn"
                        || gvResp.HeaderList[n].CellType == "GridViewTextFieldTimeColumn"
                        || gvResp.HeaderList[n].CellType == "GridViewTextFieldNumericColumn"
                        || gvResp.HeaderList[n].CellType == "GridViewTextFieldAutoCompleteColumn")
                    {
                        lviRow.IsFormField = true;
                    }

                    // A date cell without "data-format" shows and posts its date the way dates are
                    // read (dd.MM.yyyy).
                    if (gvResp.HeaderList[n].CellType == "GridViewTextFieldDateColumn")
                    {
                        lviRow.Format = "dd.MM.yyyy";
                    }

                    // Start alignment is the default; the cell's CSS class can override it below.
                    lviRow.HorizontalOptions = LayoutOptions.Start;
                    var RowClass = gvResp.RowList[c].CellList[n].CssClass;
                    if (!string.IsNullOrEmpty(RowClass))
                    {
                        // "text-center" is checked first, so a class naming both center and right
                        // aligns to the center.
                        if (RowClass.Contains("text-center"))
                        {
                            lviRow.HorizontalOptions = LayoutOptions.Center;
                        }
                        else if (RowClass.Contains("text-right"))
                        {
                            lviRow.HorizontalOptions = LayoutOptions.End;
                        }

                        // The whole class string, not only the bg part, is used as the style key.
                        if (RowClass.Contains("bg-") || RowClass.Contains("bg_"))
                        {
                            lviRow.Style = Util.GetStyle(RowClass);
                        }
                    }

                    // Cleared for every cell, so only plain and link columns are held to the value
                    // column's width and wrap inside it.
                    lviRow.WidthRequest = null;
                    if (gvResp.HeaderList[n].CellType == "GridViewColumn" || gvResp.HeaderList[n].CellType == "GridViewLinkColumn")
                    {
                        lviRow.WidthRequest = valueColWidthSize;
                    }

                    // A null inner class becomes empty, and surrounding spaces are removed before
                    // the prefix checks.
                    var InnerCssClass = (gvResp.RowList[c].CellList[n].InnerCssClass ?? "").Trim();
                    if (!string.IsNullOrEmpty(InnerCssClass))
                    {
                        // For example "badge bg-warning" pads the value with two spaces each side
                        // and uses the style "bg-warning"; the fixed width is dropped so the badge
                        // fits its text.
                        if (InnerCssClass.StartsWith("badge "))
                        {
                            InnerCssClass = InnerCssClass.Replace("badge ", "");
                            lviRow.Value = "  " + lviRow.Value + "  ";
                            lviRow.Style = Util.GetStyle(InnerCssClass);
                            lviRow.WidthRequest = null;
                        }
                        // For example "btn btn-sm btn-primary" becomes "btn-primary", which is
                        // used as the button's StyleName and as its label style.
                        if (InnerCssClass.StartsWith("btn "))
                        {
                            InnerCssClass = InnerCssClass.Replace("btn ", "").Replace("btn-sm ", "").Trim();
                            lviRow.StyleName = InnerCssClass;
                            lviRow.Style = Util.GetStyle(InnerCssClass);
                            lviRow.WidthRequest = null;
                        }
                        // These checks run one after another on the already reduced class, so
                        // "badge text-muted" first becomes "text-muted" and then matches here as
                        // well.
                        if (InnerCssClass.StartsWith("text-"))
                        {
                            lviRow.Style = Util.GetStyle(InnerCssClass);
                        }

                        // A hidden cell also hides its title, since both bind to the same
                        // IsVisible.
                        if ((InnerCssClass ?? "").Contains("hidden"))
                        {
                            lviRow.IsVisible = false;
                        }
                    }

                    if (gvResp.RowList[c].CellList[n].CellParamsGeneric != null && gvResp.RowList[c].CellList[n].CellParamsGeneric.ContainsKey("mobile-grid-header"))
                    {
                        // Mutates the shared header, so once any row has this flag every card
                        // built afterwards spans the value across both columns.
                        gvResp.HeaderList[n].ColSpan = 2;
                        // The value becomes a section heading across the card.
                        lviRow.Style = Util.GetStyle("lblMobileGridHeader");
                    }

                    // Copied for every cell; ItemTapped uses it to tell link columns from other
                    // cells.
                    lviRow.CellType = gvResp.HeaderList[n].CellType;
                    // Everything below needs CellParams to be non-null, including the keys read
                    // from CellParamsGeneric, so a cell without CellParams gets no link, format,
                    // ID or title override.
                    if (gvResp.RowList[c].CellList[n].CellParams != null)
                    {
                        if (gvResp.HeaderList[n].CellType == "GridViewButtonColumn" || gvResp.HeaderList[n].CellType == "GridViewLinkColumn")
                        {
                            // Reset to empty so a button or link without an href still has a
                            // non-null Value2 for ItemTapped's StartsWith check.
                            lviRow.Value2 = "";
                            if (gvResp.RowList[c].CellList[n].CellParams.ContainsKey("href"))
                            {
                                // Value2 carries the link as "href|target|title|filterCode" in
                                // that order; EvaluateLink reads fields by position, so appending
                                // in a different order changes their meaning.
                                lviRow.Value2 = gvResp.RowList[c].CellList[n].CellParams["href"].ToString();
                            }
                            if (gvResp.RowList[c].CellList[n].CellParamsGeneric != null && gvResp.RowList[c].CellList[n].CellParamsGeneric.ContainsKey("data-mobile-target"))
                            {
                                lviRow.Value2 += "|" + gvResp.RowList[c].CellList[n].CellParamsGeneric["data-mobile-target"];
                            }
                            if (gvResp.RowList[c].CellList[n].CellParamsGeneric != null && gvResp.RowList[c].CellList[n].CellParamsGeneric.ContainsKey("data-title"))
                            {
                                // The title is appended as a pipe-separated field, so its own
                                // pipes are encoded with PipeCharEncode; EvaluateLink decodes them
                                // after splitting.
                                lviRow.Value2 += "|" + gvResp.RowList[c].CellList[n].CellParamsGeneric["data-title"].Replace("|", PipeCharEncode);
                            }
                            if (gvResp.RowList[c].CellList[n].CellParamsGeneric != null && gvResp.RowList[c].CellList[n].CellParamsGeneric.ContainsKey("data-mobile-list-filter-code"))
                            {
                                lviRow.Value2 += "|" + gvResp.RowList[c].CellList[n].CellParamsGeneric["data-mobile-list-filter-code"];
                            }
                            if (gvResp.RowList[c].CellList[n].CellParamsGeneric != null && gvResp.RowList[c].CellList[n].CellParamsGeneric.ContainsKey("data-item-type"))
                            {
                                // Only buttons and links read the item type, and only from the
                                // generic parameters.
                                lviRow.ItemType = gvResp.RowList[c].CellList[n].CellParamsGeneric["data-item-type"];
                            }
                            if (gvResp.RowList[c].CellList[n].CellParams != null && gvResp.RowList[c].CellList[n].CellParams.ContainsKey("icon"))
                            {
                                lviRow.Icon = gvResp.RowList[c].CellList[n].CellParams["icon"].ToString();
                            }
                        }

                        // An autocomplete cell keeps its key in Value and the text shown to the
                        // user in Value2, which the template binds to the control's Text.
                        if (gvResp.HeaderList[n].CellType == "GridViewTextFieldAutoCompleteColumn")
                        {
                            if (gvResp.RowList[c].CellList[n].CellParams.ContainsKey("data-text"))
                            {
                                lviRow.Value2 = gvResp.RowList[c].CellList[n].CellParams["data-text"].ToString();
                            }
                        }

                        // A button column without a header title is pushed to the right edge of
                        // its cell.
                        if (gvResp.HeaderList[n].CellType == "GridViewButtonColumn" && String.IsNullOrEmpty(gvResp.HeaderList[n].Text))
                        {
                            lviRow.HorizontalOptions = LayoutOptions.End;
                        }

                        //Mobile Only
                        if (gvResp.HeaderList[n].CellType == "GridViewButtonColumn" 
                            && gvResp.HeaderList[n].Code == "SilBtn" 
                            && gvResp.RowList[c].CellList[n].CellParams.ContainsKey("href") 
                            && gvResp.RowList[c].CellList[n].CellParams["href"].ToString().Contains("void("))
                        {
                            // Rows from the server may lack a GUID; one is assigned once and kept,
                            // so the delete button and GridViewDeleteRow find the same row across
                            // re-renders.
                            if (string.IsNullOrEmpty(gvResp.RowList[c].RowGUID))
                            {
                                gvResp.RowList[c].RowGUID = Guid.NewGuid().ToString();
                            }

                            // The icon is cleared, the label becomes "X", and Value2 becomes the
                            // delete command that btn_OnClick recognises.
                            lviRow.Icon = "";
                            lviRow.Value = "X";
                            lviRow.Value2 = "DeleteMobileGridItem_" + gvResp.RowList[c].RowGUID;
                            lviRow.StyleName = "btn-outline-danger";
                            lviRow.Style = Util.GetStyle(lviRow.StyleName);
                        }

                        // A per-cell "data-format" replaces the default date format set earlier.
                        if (gvResp.RowList[c].CellList[n].CellParamsGeneric != null && gvResp.RowList[c].CellList[n].CellParamsGeneric.ContainsKey("data-format"))
                        {
                            lviRow.Format = gvResp.RowList[c].CellList[n].CellParamsGeneric["data-format"];
                        }

                        if (gvResp.RowList[c].CellList[n].CellParamsGeneric != null && gvResp.RowList[c].CellList[n].CellParamsGeneric.ContainsKey("data-id"))
                        {
                            // Copied as text from the generic parameters.
                            lviRow.ID = gvResp.RowList[c].CellList[n].CellParamsGeneric["data-id"];
                        }

                        if (gvResp.RowList[c].CellList[n].CellParamsGeneric != null && gvResp.RowList[c].CellList[n].CellParamsGeneric.ContainsKey("data-show-data-source-detail"))
                        {
                            // Only the exact value "1" turns the detail link on, and only then are
                            // the two IDs read.
                            lviRow.ShowDataSourceDetail = gvResp.RowList[c].CellList[n].CellParamsGeneric["data-show-data-source-detail"] == "1";
                            if (lviRow.ShowDataSourceDetail && gvResp.RowList[c].CellList[n].CellParamsGeneric.ContainsKey("data-data-source-detail-id"))
                            {
                                lviRow.DataSourceDetailID = gvResp.RowList[c].CellList[n].CellParamsGeneric["data-data-source-detail-id"];
                            }
                            if (lviRow.ShowDataSourceDetail && gvResp.RowList[c].CellList[n].CellParamsGeneric.ContainsKey("data-data-source-parent-object-id"))
                            {
                                lviRow.DataSourceParentObjectID = gvResp.RowList[c].CellList[n].CellParamsGeneric["data-data-source-parent-object-id"];
                            }
                        }

                        // A per-cell "Title" replaces the header title, including any row number
                        // added above.
                        if (gvResp.RowList[c].CellList[n].CellParams.ContainsKey("Title"))
                        {
                            lviRow.Title = gvResp.RowList[c].CellList[n].CellParams["Title"].ToString();
                        }
                        // Kept on the card row so ItemTapped can check for an "href".
                        lviRow.CellParams = gvResp.RowList[c].CellList[n].CellParams;
                    }

                    // Only a Disabled value of exactly 1 disables the cell's control.
                    lviRow.IsEnabled = gvResp.RowList[c].CellList[n].Disabled != 1;
                    lvi.ItemRowList.Add(lviRow);
                }

                lvItems.Add(lvi);
            }

            // The template is invoked for each card it builds and lays out every card from the
            // same HeaderList, so all cards share one structure. Each control binds by a path such
            // as "ItemRowList[3].Value" against the card's ListViewItem.
            var itemTemplate = new DataTemplate(() =>
            {
                Grid cardGrid = new Grid() { Margin = new Thickness(10, 10, 10, 10), VerticalOptions = LayoutOptions.StartAndExpand };
                cardGrid.ColumnDefinitions = new ColumnDefinitionCollection();

                cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(labelColWidth, GridUnitType.Star) });
                cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(valueColWidth, GridUnitType.Star) });

                cardGrid.RowDefinitions = new RowDefinitionCollection();
                // Keyed by grouping index: how many headers share it, the sub-grid holding them,
                // and the next column used while placing them.
                var MobileLayoutRowGroupingIndex = new Dictionary<int, int>();
                var MobileLayoutRowGroups = new Dictionary<int, Grid>();
                var MobileLayoutRowGridIndex = new Dictionary<int, int>();

                // First pass sizes the card grid: each ungrouped header gets its own row, while
                // all headers sharing a grouping index share one row holding a sub-grid with one
                // star column per member.
                for (int n = 0; n < gvResp.HeaderList.Count; n++)
                {
                    int? RowGroupingIndex = null;
                    if (gvResp.HeaderList[n].CellParams != null)
                    {
                        if (gvResp.HeaderList[n].CellParams.ContainsKey("MobileLayoutRowGroupingIndex"))
                        {
                            // Same boxed long unboxing as the column width settings.
                            RowGroupingIndex = (int)(long)gvResp.HeaderList[n].CellParams["MobileLayoutRowGroupingIndex"];
                        }
                    }

                    if (RowGroupingIndex != null)
                    {
                        if (!MobileLayoutRowGroupingIndex.ContainsKey(RowGroupingIndex.Value))
                        {
                            MobileLayoutRowGroupingIndex.Add(RowGroupingIndex.Value, 1);
                            cardGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                            // The group's first member starts the sub-grid with one row and one
                            // star column; each further member adds another star column, so
                            // members share the width equally. Example: three headers with index 4
                            // give one card row and a sub-grid with columns 0, 1 and 2.
                            var SubGrid = new Grid() { Margin = new Thickness(10, 10, 10, 10), VerticalOptions = LayoutOptions.StartAndExpand };
                            SubGrid.RowDefinitions = new RowDefinitionCollection();
                            SubGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                            SubGrid.ColumnDefinitions = new ColumnDefinitionCollection();
                            SubGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                            MobileLayoutRowGroups.Add(RowGroupingIndex.Value, SubGrid);
                        }
                        else
                        {
                            MobileLayoutRowGroupingIndex[RowGroupingIndex.Value] += 1;
                            MobileLayoutRowGroups[RowGroupingIndex.Value].ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                        }

                    }
                    else
                    {
                        cardGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    }
                }

                // Starts at -1 and is incremented before use, so the first card row is 0, the first
                // row the first pass created.
                int RowIndex = -1;
                // Second pass must advance RowIndex exactly as the first pass added rows; a group
                // advances it only on its first member, later members go to the next sub-grid
                // column.
                for (int n = 0; n < gvResp.HeaderList.Count; n++)
                {
                    int? RowGroupingIndex = null;
                    if (gvResp.HeaderList[n].CellParams != null)
                    {
                        if (gvResp.HeaderList[n].CellParams.ContainsKey("MobileLayoutRowGroupingIndex"))
                        {
                            RowGroupingIndex = (int)(long)gvResp.HeaderList[n].CellParams["MobileLayoutRowGroupingIndex"];
                        }
                    }

                    if (RowGroupingIndex != null)
                    {
                        if (!MobileLayoutRowGridIndex.ContainsKey(RowGroupingIndex.Value))
                        {
                            // The first member of a group goes to sub-grid column 0, and the next
                            // ones to 1, 2 and so on.
                            MobileLayoutRowGridIndex.Add(RowGroupingIndex.Value, 0);
                            RowIndex += 1;
                        }
                        else
                        {
                            MobileLayoutRowGridIndex[RowGroupingIndex.Value] += 1;
                        }
                    }
                    else
                    {
                        RowIndex += 1;
                    }

                    // Title
                    var ColIndex = 1;
                    var ColIndex2 = 2;

                    Label lblTitle = null;

                    Grid RowGroupContainer = null;

                    if (RowGroupingIndex != null)
                    {
                        // Grouped members get no title label; only their controls share the row.
                        RowGroupContainer = MobileLayoutRowGroups[RowGroupingIndex.Value];
                        // The sub-grid is added to cardGrid once per member of the group; this spans
                        // both columns on the group's row.
                        cardGrid.Children.Add(RowGroupContainer, 0, 2, RowIndex, RowIndex + 1);
                        // Places the member in its own sub-grid column k, spanning k to k+1.
                        ColIndex = MobileLayoutRowGridIndex[RowGroupingIndex.Value];
                        ColIndex2 = MobileLayoutRowGridIndex[RowGroupingIndex.Value] + 1;
                    }
                    else
                    {
                        lblTitle = new Label() { Style = Util.GetStyle("lblListViewTitle") };
                        // Paths are relative to the card's binding context, the ListViewItem for
                        // this row.
                        lblTitle.SetBinding(Label.TextProperty, "ItemRowList[" + n.ToString() + "].Title");
                        lblTitle.SetBinding(View.IsVisibleProperty, "ItemRowList[" + n.ToString() + "].IsVisible");
                        // Fixes the label to the width computed from the label column weight.
                        lblTitle.WidthRequest = labelColWidthSize;

                        // A ColSpan, set for "mobile-grid-header" cells, makes the value start at
                        // column 0 and span that many columns, and the title label is not placed.
                        if (gvResp.HeaderList[n].ColSpan != null)
                        {
                            // HeaderList ColSpan is read when a card is built, which happens after
                            // the row loop has finished; for example a ColSpan of 2 spans the
                            // value from column 0 to column 2, both columns.
                            ColIndex = 0;
                            ColIndex2 = gvResp.HeaderList[n].ColSpan.Value;
                        }
                        else
                        {
                            cardGrid.Children.Add(lblTitle, 0, RowIndex);
                        }
                    }
                    bool IsField = false;
                    // A null cell type is treated as a plain read-only column.
                    var CellType = gvResp.HeaderList[n].CellType ?? "GridViewColumn";
                    View xamlView = null;

                    if (CellType == "GridViewColumn")
                    {
                        Label lblValue = new Label() { Style = Util.GetStyle("lblListViewValue") };
                        lblValue.SetBinding(Label.TextProperty, "ItemRowList[" + n.ToString() + "].Value");
                        lblValue.SetBinding(Label.StyleProperty, "ItemRowList[" + n.ToString() + "].Style");
                        lblValue.SetBinding(Label.HorizontalOptionsProperty, "ItemRowList[" + n.ToString() + "].HorizontalOptions");
                        lblValue.SetBinding(Label.WidthRequestProperty, "ItemRowList[" + n.ToString() + "].WidthRequest");
                        lblValue.SetBinding(View.IsVisibleProperty, "ItemRowList[" + n.ToString() + "].IsVisible");

                        xamlView = lblValue;
                    }
                    else if (CellType == "GridViewButtonColumn")
                    {
                        var btn = new TORSATRAButton("-", "-", true , 3, 3, 15);
                        btn.SetBinding(TORSATRAButton.TextProperty, "ItemRowList[" + n.ToString() + "].Value");
                        btn.SetBinding(TORSATRAButton.StyleNameProperty, "ItemRowList[" + n.ToString() + "].StyleName");
                        btn.SetBinding(TORSATRAButton.HorizontalOptionsProperty, "ItemRowList[" + n.ToString() + "].HorizontalOptions");
                        // The button's command parameter is the row's Value2, which btn_OnClick
                        // reads as the href.
                        btn.SetBinding(TORSATRAButton.CommandParameterProperty, "ItemRowList[" + n.ToString() + "].Value2");
                        btn.SetBinding(TORSATRAButton.IconProperty, "ItemRowList[" + n.ToString() + "].Icon");
                        // The row Index is passed on so dynamic-method links know which grid row
                        // was pressed.
                        btn.SetBinding(TORSATRAButton.GridRowIndexProperty, "Index");
                        btn.SetBinding(View.IsVisibleProperty, "ItemRowList[" + n.ToString() + "].IsVisible");
                        btn.SetBinding(TORSATRAButton.IsEnabledProperty, "ItemRowList[" + n.ToString() + "].IsEnabled");
                        // Set directly because the delete command and dynamic methods need the
                        // grid's view model, not the card's item.
                        btn.ParentGridViewModel = GridViewModel;
                        btn.OnClick += btn_OnClick;

                        xamlView = btn;
                    }
                    else if (CellType == "GridViewLinkColumn")
                    {
                        var lnk = new TORSATRAHyperLink() { Style = Util.GetStyle("lnkHyperLink") };
                        lnk.SetBinding(Label.TextProperty, "ItemRowList[" + n.ToString() + "].Value");
                        // The link's command parameter is the row's Value2, which lnk_OnClick
                        // hands to EvaluateLink.
                        lnk.SetBinding(TORSATRAHyperLink.CommandParameterProperty, "ItemRowList[" + n.ToString() + "].Value2");
                        lnk.LineBreakMode = LineBreakMode.WordWrap;
                        lnk.SetBinding(View.WidthRequestProperty, "ItemRowList[" + n.ToString() + "].WidthRequest");
                        lnk.SetBinding(View.IsVisibleProperty, "ItemRowList[" + n.ToString() + "].IsVisible");
                        lnk.SetBinding(View.IsEnabledProperty, "ItemRowList[" + n.ToString() + "].IsEnabled");
                        lnk.OnClick += lnk_OnClick;

                        xamlView = lnk;
                    }
                    else if (CellType == "GridViewSwitchColumn")
                    {
                        var swt = new Switch();
                        // IsToggled binds two-way by default in Xamarin.Forms, so toggling updates
                        // ValueBool, which KeepGridEdits later copies into the row.
                        swt.SetBinding(Switch.IsToggledProperty, "ItemRowList[" + n.ToString() + "].ValueBool");
                        swt.SetBinding(View.IsVisibleProperty, "ItemRowList[" + n.ToString() + "].IsVisible");
                        swt.SetBinding(View.IsEnabledProperty, "ItemRowList[" + n.ToString() + "].IsEnabled");

                        xamlView = swt;
                    }
                    else if (CellType == "GridViewTextBoxColumn" || CellType == "GridViewTextFieldNumericColumn")
                    {
                        IsField = true;
                        var txt = new TORSATRATextField();
                        txt.HorizontalOptions = LayoutOptions.FillAndExpand;
                        txt.Style = Util.GetStyle("txtEntry");
                        txt.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");
                        txt.ParentGridViewModel = GridViewModel;
                        // The header code lets TxtTextField_TextChanged find this column's cell in
                        // both lists.
                        txt.ControlCode = gvResp.HeaderList[n].Code;

                        if (CellType == "GridViewTextFieldNumericColumn")
                        {
                            txt.Keyboard = Keyboard.Numeric;
                        }
                        txt.WidthRequest = 300;
                        // This binding is overwritten by the Value binding on the next line, since
                        // only one binding per property is kept.
                        txt.SetBinding(TORSATRATextField.TextProperty, "ItemRowList[" + n.ToString() + "].GridRowIndex");
                        txt.SetBinding(TORSATRATextField.TextProperty, "ItemRowList[" + n.ToString() + "].Value");
                        txt.SetBinding(TORSATRATextField.StyleProperty, "ItemRowList[" + n.ToString() + "].Style");
                        txt.SetBinding(TORSATRATextField.HorizontalOptionsProperty, "ItemRowList[" + n.ToString() + "].HorizontalOptions");
                        txt.SetBinding(TORSATRATextField.ShowDataSourceDetailProperty, "ItemRowList[" + n.ToString() + "].ShowDataSourceDetail");
                        txt.SetBinding(TORSATRATextField.DataSourceDetailIDProperty, "ItemRowList[" + n.ToString() + "].DataSourceDetailID");
                        txt.SetBinding(TORSATRATextField.DataSourceParentObjectIDProperty, "ItemRowList[" + n.ToString() + "].DataSourceParentObjectID");
                        // Binds the row Index so the text-change handler knows which row to
                        // update; until the binding applies, the index is null and edits are not
                        // written back.
                        txt.SetBinding(TORSATRATextField.GridRowIndexProperty, "Index");
                        txt.SetBinding(TORSATRATextField.IsVisibleProperty, "ItemRowList[" + n.ToString() + "].IsVisible");
                        txt.SetBinding(TORSATRATextField.IsEnabledProperty, "ItemRowList[" + n.ToString() + "].IsEnabled");
                        txt.CheckShowDataSourceDetailVisibility();
                        txt.ShowDataSourceDetailClicked += TxtAutoComplete_ShowDataSourceDetailClicked;
                        // Each change is written straight back through TxtTextField_TextChanged.
                        txt.TextChanged += TxtTextField_TextChanged;

                        xamlView = txt;
                    }
                    else if (CellType == "GridViewTextFieldDateColumn")
                    {
                        IsField = true;
                        var picker = new TORSATRADatePicker
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize")
                        };

                        // The row's Format, "dd.MM.yyyy" unless the cell sets "data-format",
                        // controls how the date is shown.
                        picker.SetBinding(DatePicker.FormatProperty, "ItemRowList[" + n.ToString() + "].Format");
                        picker.SetBinding(TORSATRADatePicker.NullableDateProperty, "ItemRowList[" + n.ToString() + "].ValueDateTime");
                        picker.SetBinding(TORSATRADatePicker.HorizontalOptionsProperty, "ItemRowList[" + n.ToString() + "].HorizontalOptions");
                        picker.SetBinding(TORSATRADatePicker.IsVisibleProperty, "ItemRowList[" + n.ToString() + "].IsVisible");
                        picker.SetBinding(TORSATRADatePicker.IsEnabledProperty, "ItemRowList[" + n.ToString() + "].IsEnabled");

                        xamlView = picker;
                    }
                    else if (CellType == "GridViewTextFieldTimeColumn")
                    {
                        IsField = true;
                        var timePicker = new TORSATRATimePicker
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize")
                        };

                        timePicker.SetBinding(TimePicker.FormatProperty, "ItemRowList[" + n.ToString() + "].Format");
                        timePicker.SetBinding(TimePicker.TimeProperty, "ItemRowList[" + n.ToString() + "].ValueTimeSpan");
                        timePicker.SetBinding(TimePicker.HorizontalOptionsProperty, "ItemRowList[" + n.ToString() + "].HorizontalOptions");
                        timePicker.SetBinding(TimePicker.IsVisibleProperty, "ItemRowList[" + n.ToString() + "].IsVisible");
                        timePicker.SetBinding(TimePicker.IsEnabledProperty, "ItemRowList[" + n.ToString() + "].IsEnabled");

                        xamlView = timePicker;
                    }
                    else if (CellType == "GridViewTextFieldAutoCompleteColumn")
                    {
                        IsField = true;
                        // Value holds the selected key and Text the display text from Value2,
                        // matching how the row was built.
                        var txt = new TORSATRATextFieldAutoComplete();

                        txt.ControlCode = gvResp.HeaderList[n].Code;

                        txt.DisplayMemberPath = "Text";
                        txt.TextMemberPath = "Text";
                        txt.HorizontalOptions = LayoutOptions.FillAndExpand;

                        txt.HeightRequest = 45;
                        txt.MinimumHeightRequest = 45;
                        txt.WidthRequest = 300;
                        txt.ParentGridViewModel = GridViewModel;
                        // Suggestions show and fill their "Text" member, while the selected key
                        // travels separately in Value.
                        txt.SetBinding(TORSATRATextFieldAutoComplete.ValueProperty, "ItemRowList[" + n.ToString() + "].Value");
                        txt.SetBinding(TORSATRATextFieldAutoComplete.TextProperty, "ItemRowList[" + n.ToString() + "].Value2");
                        txt.SetBinding(TORSATRATextFieldAutoComplete.StyleProperty, "ItemRowList[" + n.ToString() + "].Style");
                        txt.SetBinding(TORSATRATextFieldAutoComplete.HorizontalOptionsProperty, "ItemRowList[" + n.ToString() + "].HorizontalOptions");
                        txt.SetBinding(TORSATRATextFieldAutoComplete.GridRowIndexProperty, "Index");
                        txt.SetBinding(TORSATRATextFieldAutoComplete.IsVisibleProperty, "ItemRowList[" + n.ToString() + "].IsVisible");
                        txt.SetBinding(TORSATRATextFieldAutoComplete.IsEnabledProperty, "ItemRowList[" + n.ToString() + "].IsEnabled");
                        // Clearing, typing, choosing a suggestion and opening the scanner are all
                        // routed to the handlers further down.
                        txt.ClearClicked += TxtAutoComplete_ClearClicked;
                        txt.TextChanged += TxtAutoComplete_TextChanged;
                        txt.QuerySubmitted += TxtAutoComplete_QuerySubmitted;
                        txt.BarcodeClicked += TxtAutoComplete_BarcodeClicked;
                        // The barcode option is copied from the page's form control with the same
                        // code when one is registered; otherwise the control keeps its default.
                        if (!string.IsNullOrEmpty(txt.ControlCode) && ViewModel.FormControlsDict.ContainsKey(txt.ControlCode))
                        {
                            var formTxt = ViewModel.FormControlsDict[txt.ControlCode] as TORSATRATextFieldAutoComplete;
                            txt.HasBarcodeReader = formTxt.HasBarcodeReader;
                        }

                        // Called after HasBarcodeReader is set, so the button state reflects the
                        // copied flag.
                        txt.CheckButtonVisibility();

                        xamlView = txt;
                    }

                    if (xamlView != null)
                    {
                        // Ungrouped views go into the card grid spanning ColIndex to ColIndex2;
                        // grouped views go into their sub-grid's single row.
                        if (RowGroupingIndex == null)
                        {
                            cardGrid.Children.Add(xamlView, ColIndex, ColIndex2, RowIndex, RowIndex + 1);
                        }
                        else
                        {
                            // A grouped control fills its own sub-grid column instead of keeping
                            // its bound alignment.
                            xamlView.HorizontalOptions = LayoutOptions.FillAndExpand;
                            RowGroupContainer.Children.Add(xamlView, ColIndex, ColIndex2, 0, 1);
                        }
                    }

                    if (lblTitle != null & IsField)
                    {
                        // Form-field rows give the title a top margin so it lines up with the
                        // taller input beside it.
                        lblTitle.Margin = new Thickness(0, 10, 0, 0);
                    }
                }

                // Each card sits in its own margin stack around the card grid.
                StackLayout itemContainer = new StackLayout() { Margin = new Thickness(10, 5, 10, 5) };
                itemContainer.BackgroundColor = Color.FromHex("FFFFFF");
                itemContainer.Children.Add(cardGrid);
                // With page-level scrolling the cards sit in a bindable StackLayout; a ListView
                // inside a ScrollView would nest scrolling, so taps come through a gesture
                // recognizer instead of ItemTapped.
                if (ViewModel.HasMobileScroll)
                {
                    var vcsl = new TORSATRAViewCellStackLayout() { Children = { itemContainer } };
                    // The row index is kept in ClassId so Tgr_Tapped can look the item up in
                    // ItemList.
                    vcsl.SetBinding(TORSATRAViewCellStackLayout.ClassIdProperty, "Index");
                    var tgr = new TapGestureRecognizer();
                    tgr.Tapped += Tgr_Tapped;
                    vcsl.GestureRecognizers.Add(tgr);
                    // Every card holds the whole item list, so its tap handler can resolve the
                    // tapped Index without reaching the grid view model.
                    vcsl.ItemList = lvItems;

                    return vcsl;
                }
                else
                {
                    // The ListView path wraps the card in a TORSATRAViewCell whose View is used as
                    // a StackLayout.
                    var wrapperItemTemplate = new TORSATRAViewCell();
                    (wrapperItemTemplate.View as StackLayout).BackgroundColor = Color.FromHex("EEEEEE");
                    (wrapperItemTemplate.View as StackLayout).Children.Add(itemContainer);
                    return wrapperItemTemplate;
                }
            });

            // Holds either the bindable cards or the pull-to-refresh ListView, depending on the
            // scroll mode.
            var wrapperContainer = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Vertical };

            if (ViewModel.HasMobileScroll)
            {
                // The bindable layout builds one card per item from the same template.
                BindableLayout.SetItemsSource(wrapperContainer, lvItems);
                BindableLayout.SetItemTemplate(wrapperContainer, itemTemplate);
            }
            else
            {
                lv.ItemTemplate = itemTemplate;
                lv.ItemsSource = lvItems;
                lv.SeparatorColor = Color.FromHex("EEEEEE");
                lv.HasUnevenRows = true;
                lv.VerticalOptions = LayoutOptions.FillAndExpand;
                lv.Margin = new Thickness(0, 5);
                // In this path taps arrive through the ListView's ItemTapped rather than a gesture
                // recognizer.
                lv.ItemTapped += lv_ItemTapped;
                pullToRefresh.Content = lv;
                wrapperContainer.Children.Add(pullToRefresh);
                // Pins the list to the page height so the ListView gets a bounded area to scroll
                // in.
                wrapperContainer.HeightRequest = Application.Current.MainPage.Height;

            }

            //Mobile Scroll: Grid View Item List
            GridViewModel.ItemList = lvItems;


            GridViewModel.GridViewContainer.VerticalOptions = LayoutOptions.FillAndExpand;
            // If GridViewContainer is a Grid, the list goes into its next column; any layout other
            // than Grid or StackLayout receives nothing.
            AddItemToContainer(GridViewModel.GridViewContainer, wrapperContainer);
        }

        public void ExecuteRefreshCommand()
        {
        }

        /// <summary>
        /// Only text fields inside a grid card, with a parent grid view model and a bound row
        /// index, write back; fields elsewhere are ignored here.
        /// </summary>
        void TxtTextField_TextChanged(object sender, TextChangedEventArgs e)
        {
            TORSATRATextField txt = sender as TORSATRATextField;
            if (txt.ParentGridViewModel != null)
            {
                // A null row index, for example before bindings apply, skips the write.
                if (txt.GridRowIndex != null)
                {
                    GridViewModel gridViewModel = txt.ParentGridViewModel as GridViewModel;
                    // Writes the edit to both the server response and the bound item so a
                    // re-render or submit sees the new text; each throws if no cell matches the
                    // control code.
                    gridViewModel.GridViewResponse.RowList[txt.GridRowIndex.Value].CellList.FirstOrDefault(o => o.Code == txt.ControlCode).Value = txt.Text;
                    gridViewModel.ItemList[txt.GridRowIndex.Value].ItemRowList.FirstOrDefault(o => o.Code == txt.ControlCode).Value = txt.Text;
                }
            }
        }

        /// <summary>
        /// The sender is the inner suggest box, whose ParentTFAC is the field. Only a ListItem
        /// suggestion is applied; free text submitted without a chosen suggestion leaves the field
        /// unchanged.
        /// </summary>
        void TxtAutoComplete_QuerySubmitted(object sender, dotMorten.Xamarin.Forms.AutoSuggestBoxQuerySubmittedEventArgs e)
        {
            TORSATRAAutoSuggestBox autoSuggestBox = sender as TORSATRAAutoSuggestBox;
            TORSATRATextFieldAutoComplete txt = autoSuggestBox.ParentTFAC;

            if (e != null)
            {
                if (e.ChosenSuggestion is CYSANOR.PortableCore.ResponseEntities.ListItem)
                {
                    TxtAutoCompleteSetSelected(txt, e.ChosenSuggestion as CYSANOR.PortableCore.ResponseEntities.ListItem);
                }
            }
        }

        /// <summary>
        /// A null ListItem clears the field and its value. Either way the grid row is updated, and
        /// the column's configured mobile method may run.
        /// </summary>
        public void TxtAutoCompleteSetSelected(TORSATRATextFieldAutoComplete txt, CYSANOR.PortableCore.ResponseEntities.ListItem li)
        {
            if (li != null)
            {
                txt.Text = li.Text;
                txt.Value = li.Value;
            }
            else
            {
                // Clearing also empties Value, so the cell and card row below receive an empty
                // key.
                txt.Clear(null, false);
                txt.Value = "";
            }

            if (txt.ParentGridViewModel != null)
            {
                if (txt.GridRowIndex != null)
                {
                    GridViewModel gridViewModel = txt.ParentGridViewModel as GridViewModel;

                    // The row is found by GridRowIndex, which is valid because ItemList and
                    // RowList share one order.
                    var RowResp = gridViewModel.GridViewResponse.RowList[txt.GridRowIndex.Value];
                    var CellResp = RowResp.CellList.FirstOrDefault(o => o.Code == txt.ControlCode);
                    if (CellResp != null)
                    {
                        var ListItem = gridViewModel.ItemList[txt.GridRowIndex.Value];
                        // The card row with the same code is expected to exist whenever the
                        // response cell does.
                        var ListItemRow = ListItem.ItemRowList.FirstOrDefault(o => o.Code == txt.ControlCode);

                        // Updates the cell value, the card row and the "data-text" parameter
                        // together, because RenderGridView rebuilds the display text from
                        // "data-text".
                        CellResp.Value = txt.Value;
                        ListItemRow.Value = txt.Value;
                        ListItemRow.Value2 = txt.Text;
                        // A cell without parameters gets a new dictionary so "data-text" can be
                        // stored.
                        if (CellResp.CellParams == null)
                        {
                            CellResp.CellParams = new Dictionary<string, object>();
                        }
                        if (CellResp.CellParams.ContainsKey("data-text"))
                        {
                            CellResp.CellParams["data-text"] = txt.Text;
                        }
                        else
                        {
                            CellResp.CellParams.Add("data-text", txt.Text);
                        }

                        // Expects the form control for this code to be registered; a missing key
                        // throws here.
                        var AutoCompTFAC = ViewModel.FormControlsDict[txt.ControlCode] as TORSATRATextFieldAutoComplete;

                        // The method name comes from the page's form control for this code; a
                        // missing or empty setting means no dynamic call and no re-render.
                        var OnSelectedChangedMobile = UIObjectModelHelper.GetItemSpecificJSONValue<string>("OnSelectedChangedMobile", AutoCompTFAC.ResponsibleStrategy.tfac.ItemSpecificParamsJSON) ?? "";
                        if (!string.IsNullOrEmpty(OnSelectedChangedMobile))
                        {
                            // The dynamic method receives the chosen item (null after a clear),
                            // the response row, the card item and the grid view model.
                            var param = new Dictionary<string, object>();
                            param.Add("ListItem", li);
                            param.Add("UIOMIGridViewRowResponse", RowResp);
                            param.Add("ListViewItem", ListItem);
                            param.Add("GridViewModel", gridViewModel);

                            AutoCompTFAC.ResponsibleStrategy.CallDynamicMethod(OnSelectedChangedMobile, param);
                            // Re-renders so changes made by the dynamic method to the row or list
                            // show up.
                            RenderGridView(gridViewModel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs asynchronously and updates the suggestions only after GetAutoCompleteItems
        /// completes. Text changes from code, other than a chosen suggestion, are ignored.
        /// </summary>
        async void TxtAutoComplete_TextChanged(object sender, dotMorten.Xamarin.Forms.AutoSuggestBoxTextChangedEventArgs e)
        {
            TORSATRAAutoSuggestBox autoSuggestBox = sender as TORSATRAAutoSuggestBox;
            TORSATRATextFieldAutoComplete txt = autoSuggestBox.ParentTFAC;

            if (e.Reason == dotMorten.Xamarin.Forms.AutoSuggestionBoxTextChangeReason.UserInput ||
                        e.Reason == dotMorten.Xamarin.Forms.AutoSuggestionBoxTextChangeReason.SuggestionChosen)
            {
                // Lookups start at two characters; shorter or blank text clears the suggestions.
                if (string.IsNullOrWhiteSpace(txt.Text) || txt.Text.Length < 2)
                {
                    txt.ItemsSource = null;
                }
                else
                {
                    // Only typing triggers a fetch; choosing a suggestion also raises this event,
                    // and refetching then would replace the list just chosen from.
                    if (!string.IsNullOrEmpty(txt.ControlCode) && ViewModel.FormControlsDict.ContainsKey(txt.ControlCode) && e.Reason == dotMorten.Xamarin.Forms.AutoSuggestionBoxTextChangeReason.UserInput)
                    {
                        var formTxt = ViewModel.FormControlsDict[txt.ControlCode] as TORSATRATextFieldAutoComplete;
                        var DataSourceText = formTxt.ResponsibleStrategy.GetAutoCompleteItems(txt.Text);
                        // The lookup goes through the page's form control strategy for the same
                        // code; a field with no registered form control never gets suggestions.
                        txt.ItemsSource = (await DataSourceText).ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Clearing is handled as selecting nothing, so the cell, the card row and "data-text" all
        /// become empty.
        /// </summary>
        void TxtAutoComplete_ClearClicked(object sender, EventArgs e)
        {
            TORSATRAAutoSuggestBox autoSuggestBox = sender as TORSATRAAutoSuggestBox;
            TORSATRATextFieldAutoComplete txt = autoSuggestBox.ParentTFAC;

            TxtAutoCompleteSetSelected(txt, null);
        }

        void TxtAutoComplete_BarcodeClicked(object sender, EventArgs e)
        {
            // Opening the scanner leaves the page; this stops the return from reloading it and
            // losing entered rows.
            ViewModel.View.DontRefreshPageOnResume = true;
        }

        /// <summary>
        /// Builds a new row from the current form values, clearing each field it copies so the form
        /// is ready for the next entry.
        /// </summary>
        public void GridViewAddNewRow(GridViewModel gvm, FormDataModel fdm)
        {
            // Runs first so date, time and switch edits on existing cards reach RowList before the
            // re-render rebuilds every card from RowList.
            KeepGridEdits(gvm);
            UIOMIGridViewRowResponse newRow = new UIOMIGridViewRowResponse();
            // The new row gets a GUID right away so its delete button can find it.
            newRow.RowGUID = Guid.NewGuid().ToString();
            newRow.CellList = new List<UIOMIGridViewCellResponse>();

            for (int i = 0; i < gvm.GridViewResponse.HeaderList.Count; i++)
            {
                var colResp = new UIOMIGridViewCellResponse();
                var code = gvm.GridViewResponse.HeaderList[i].Code;
                if (!string.IsNullOrEmpty(code))
                {
                    colResp.Code = code;
                    // A header's value comes from the form field whose ItemCode equals the header
                    // code; a header without a code, or without a matching field, yields an empty
                    // cell with no value.
                    var col = fdm.ItemList.FirstOrDefault(o => o.ItemCode == code);
                    if (col != null)
                    {
                        var val = col.GetValue();
                        // A switch field gives "on" or "", a switch cell reads "1" or "0".
                        colResp.Value = col is UIOMISwitchStrategy ? (val == "on" ? "1" : "0") : val;
                        col.ClearValue();
                    }
                }

                // New rows get a local delete button in the same form that RenderGridView produces
                // for server rows.
                if (gvm.GridViewResponse.HeaderList[i].CellType == "GridViewButtonColumn"
                    && gvm.GridViewResponse.HeaderList[i].Code == "SilBtn")
                {
                    colResp.CellParams = new Dictionary<string, object>();
                    colResp.CellParams.Add("href", "DeleteMobileGridItem_" + newRow.RowGUID);
                    colResp.Value = "X";
                    colResp.InnerCssClass = "btn btn-outline-danger";
                }

                newRow.CellList.Add(colResp);
            }
            // RowList keeps its identity, so with RenderInReverseOrder the reversal check does not
            // run again and the new row shows after the existing ones.
            gvm.GridViewResponse.RowList.Add(newRow);

            // A new engine over the same view model renders exactly as this one would.
            var rgEngine = new UIRenderingEngine(this.ViewModel);
            rgEngine.RenderGridView(gvm);
        }

        public void GridViewDeleteRow(GridViewModel gvm, string RowGUID)
        {
            KeepGridEdits(gvm);
            // Rows are found by GUID rather than index because the index shifts after each add or
            // delete.
            var RowResp = gvm.GridViewResponse.RowList.FirstOrDefault(o => o.RowGUID == RowGUID);
            // An unknown GUID changes nothing and skips the re-render.
            if (RowResp != null)
            {
                var RowIndex = gvm.GridViewResponse.RowList.IndexOf(RowResp);
                gvm.GridViewResponse.RowList.Remove(RowResp);
                // ItemList is built with one entry per RowList row in the same order, so the same
                // index removes the matching card before the re-render rebuilds both.
                gvm.ItemList.RemoveAt(RowIndex);
                var rgEngine = new UIRenderingEngine(this.ViewModel);
                rgEngine.RenderGridView(gvm);
            }
        }

        /// <summary>
        /// Writes the cards' date, time and switch values back into the grid's rows: these cells
        /// change only their card, and a re-render builds the cards from the rows.
        /// </summary>
        void KeepGridEdits(GridViewModel gvm)
        {
            for (int r = 0; r < gvm.ItemList.Count; r++)
            {
                // Only cells with a typed value are copied; text and autocomplete cells already
                // write back as they change.
                foreach (var cell in gvm.ItemList[r].ItemRowList.Where(o => o.ValueDateTime != null || o.ValueTimeSpan != null || o.ValueBool != null))
                {
                    // First throws if the row has no cell with the card row's code.
                    gvm.GridViewResponse.RowList[r].CellList.First(o => o.Code == cell.Code).Value = cell.GetValueAsString();
                }
            }
        }

        void TxtAutoComplete_ShowDataSourceDetailClicked(object sender, EventArgs e)
        {
            // The detail view is opened for the text field that raised the event.
            UIObjectModelHelper.ShowDataSourceDetail(sender as TORSATRATextField, this.ViewModel);
        }

        void Tgr_Tapped(object sender, EventArgs e)
        {
            TORSATRAViewCellStackLayout vcsl = sender as TORSATRAViewCellStackLayout;
            // ClassId holds the bound Index as a string and is parsed back to an int.
            var ClassIDStr = vcsl.ClassId;
            // ClassId holds the Index bound in the template, which is the position in the list
            // assigned to ItemList.
            var TappedItem = vcsl.ItemList[int.Parse(ClassIDStr)];
            ItemTapped(TappedItem);
        }

        /// <summary>
        /// In the ListView path the tapped ListViewItem comes directly from the event.
        /// </summary>
        void lv_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ListViewItem lvi = e.Item as ListViewItem;
            ItemTapped(lvi);
        }

        void ItemTapped(ListViewItem lvi)
        {
            // Counts qualifying links but keeps only the first one's Value2.
            string WholeRowLink = ""; int WholeRowLinkCount = 0;

            for (int r = 0; r < lvi.ItemRowList.Count; r++)
            {
                if (lvi.ItemRowList[r].CellParams != null)
                {
                    // Only links whose Value2 starts with "/" count, so a link with a pipe target
                    // such as "Browser" still counts if its URL is relative.
                    if (lvi.ItemRowList[r].CellParams.ContainsKey("href")
                        && lvi.ItemRowList[r].Value2.StartsWith("/")
                        && lvi.ItemRowList[r].CellType == "GridViewLinkColumn")
                    {
                        WholeRowLinkCount += 1;
                        if (WholeRowLinkCount == 1)
                        {
                            WholeRowLink = lvi.ItemRowList[r].Value2;
                        }
                    }
                }
            }

            // The whole card is only clickable when exactly one internal link column exists; with
            // two or more, tapping is ambiguous and does nothing.
            if (!string.IsNullOrEmpty(WholeRowLink) && WholeRowLinkCount == 1)
            {
                EvaluateLink(WholeRowLink);
            }
        }

        void lnk_OnClick(object sender, EventArgs e)
        {
            TORSATRAHyperLink lnk = sender as TORSATRAHyperLink;
            // The command parameter is the Value2 string bound in the card template.
            string href = (string)lnk.CommandParameter;
            EvaluateLink(href);
        }

        void btn_OnClick(object sender, EventArgs e)
        {
            TORSATRAButton btn = (TORSATRAButton)sender;
            string href = (string)btn.CommandParameter;

            // Delete buttons carry "DeleteMobileGridItem_<RowGUID>"; a Guid string contains
            // hyphens but no underscore, so Split('_')[1] yields the whole GUID.
            if ((href ?? "").StartsWith("DeleteMobileGridItem_"))
            {
                var RowGUID = (href ?? "").Split('_')[1];
                var rgEngine = new UIRenderingEngine(this.ViewModel);
                // Deletion uses the grid view model stored on the button when the card was built.
                rgEngine.GridViewDeleteRow(btn.ParentGridViewModel, RowGUID);
            }

            // Runs for delete buttons too; their href has no pipe and does not start with "/" or
            // "javascript:", so EvaluateLink does nothing further for them.
            EvaluateLink(href, btn.ParentGridViewModel, btn.GridRowIndex);
        }

        void EvaluateLink(string href, GridViewModel gvm = null, int? GridRowIndex = null)
        {
            // A link is "url|target" optionally followed by "|title" (or "|form code" for Submit);
            // title pipes were encoded as PipeCharEncode when the link was built, so a literal "|"
            // inside the title does not shift the fields. With no pipe, only links starting with
            // "/" or "javascript:" navigate; anything else is ignored.
            if (href.Contains('|'))
            {
                // For example "/orders/7|Modal|Order[Pipe]7" splits into url "/orders/7", target
                // "Modal" and title "Order|7" after decoding.
                string[] linkParts = href.Split('|');
                string LinkTarget = linkParts[1];
                string url = linkParts[0];
                string LinkTitle = "";

                if (linkParts.Count() > 2)
                {
                    // Restores the literal pipes in the title that were encoded when Value2 was
                    // assembled.
                    LinkTitle = linkParts[2].Replace(PipeCharEncode, "|");
                }

                if (LinkTarget == "Browser")
                {
                    // The "Browser" target hands the URL to DownloadFile on the current view.
                    this.ViewModel.DownloadFile(this.ViewModel.View, url);
                }
                else if (LinkTarget == "InAppWebView" || LinkTarget == "InAppWebViewModal")
                {
                    // Both web-view targets open the URL inside the app with the decoded title;
                    // only "InAppWebViewModal" sets the modal flag.
                    this.ViewModel.OpenBrowser(this.ViewModel.View, url, false, null, false, true, LinkTitle, LinkTarget == "InAppWebViewModal", true, this.ViewModel);
                }
                else if (LinkTarget == "Maps")
                {
                    this.ViewModel.OpenMaps(url);
                }
                else if (LinkTarget == "Submit")
                {
                    string FormEditModeCode = null;
                    // A Submit link may carry the form code as its third field instead of a title.
                    if (linkParts.Length >= 3)
                    {
                        FormEditModeCode = linkParts[2];
                    }
                    // Submits to the URL with an empty list of extra values and the optional form
                    // code.
                    this.ViewModel.FormSubmit(url, new List<KeyValuePair<string, string>>(), FormEditModeCode, false, null, null, true);
                }
                else if (LinkTarget == "Modal")
                {
                    // Modal and Parent targets only accept app-relative URLs; others are ignored.
                    if (url.StartsWith("/"))
                    {
                        // The modal page is built from the URL. Its view model gets this one as
                        // its parent, so a later "Parent" link inside it can load a page here.
                        var ph = new Dashboard(url);
                        ph.IsModalPage = true;
                        // PushModalAsync is not awaited; the parent view model is assigned right
                        // after the push call.
                        this.ViewModel.View.Navigation.PushModalAsync(ph);
                        ((BaseViewModel)ph.BindingContext).ParentViewModel = this.ViewModel;
                    }
                }
                else if (LinkTarget == "Parent")
                {
                    if (url.StartsWith("/") && this.ViewModel.ParentViewModel != null)
                    {
                        // The parent page loads the URL and this modal is closed; without a parent
                        // view model the link does nothing.
                        this.ViewModel.ParentViewModel.PageUrlChanged(url, true);
                        this.ViewModel.View.Navigation.PopModalAsync();
                    }
                }
                else if (LinkTarget == "DynamicMethod")
                {
                    // The URL is used as the method name. The grid view model and row index are
                    // null for links and whole-card taps, and set only for buttons.
                    Dictionary<string, object> param = new Dictionary<string, object>();
                    param.Add("GridViewModel", gvm);
                    param.Add("GridRowIndex", GridRowIndex);
                    Util.CallDynamicMethod(url, param, ViewModel);
                }
            }
            else
            {
                // App-relative URLs load as a new page in the current view model.
                if (href.StartsWith("/"))
                {
                    this.ViewModel.PageUrlChanged(href);
                }
                else if (href.StartsWith("javascript:"))
                {
                    // "javascript:" links also go to PageUrlChanged, which receives the whole
                    // string.
                    this.ViewModel.PageUrlChanged(href);
                }
            }
        }
    }
}
