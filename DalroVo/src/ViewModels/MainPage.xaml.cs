/*
 * A master-detail shell page keeps a menu page as its master and replaces the detail with a new
 * NavigationPage whenever a menu item or URL is opened. The menu is a two-level tree of MenuItem
 * objects. MenuListView draws the tree as nested stack layouts and stores each row's position in
 * its ClassId. MenuListViewTappedEventArgs parses that ClassId back into indexes, which MainPage
 * uses to find the item, reset Selected flags across the tree and open the target page. Two
 * repeating 15-second timers post the device position to the server and poll for a splash
 * notification shown modally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using CYSANOR.PortableCore.DataTypes;
using CYSANOR.PortableCore.ResponseEntities;
using static CYSANOR.PortableCore.Types;
using DalroVo.Business;
using DalroVo.CustomControls;
using DalroVo.Messages;
using DalroVo.Models;
using DalroVo.Utils;
using DalroVo.Views;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrimeVex.SolvaNor.BusinessEntities.Request;
using BrimeVex.SolvaNor.BusinessEntities.Response;

namespace DalroVo.ViewModels
{
    public class MainPage : MasterDetailPage
    {
        /// <summary>
        /// Fetched on the first StartLocationTimer call, so a null value means the consent request
        /// and message subscriptions have not run yet for this page.
        /// </summary>
        public ILocationConsent locationConsent;

        public MenuPage menuPage { get; set; }

        public Dashboard HomePage { get; set; }

        public bool MobileAppSplashNotificationPageIsActive { get; set; }

        /// <summary>
        /// True only between sending the splash request and receiving its response.
        /// </summary>
        bool MobileAppSplashNotificationRequestIsActive;

        /// <summary>
        /// The menu becomes the master and the dashboard, wrapped in a NavigationPage, becomes the
        /// detail; Popover makes the menu slide over the detail instead of sitting beside it.
        /// </summary>
        public MainPage()
        {
            menuPage = new MenuPage();
            Master = menuPage;

            // Every tap anywhere in the menu list reaches Menu_OnTapped and then NavigateTo
            // through this subscription.
            menuPage.Menu.OnTapped += Menu_OnTapped;

            HomePage = new Dashboard();
            Detail = new NavigationPage(HomePage);
            MasterBehavior = MasterBehavior.Popover;
        }

        /// <summary>
        /// Hands this page to the dashboard's view model, which expects HomePage.BindingContext to
        /// be a DashboardViewModel.
        /// </summary>
        public void FillMainMenu(bool OpenFirstPage = false)
        {
            (HomePage.BindingContext as DashboardViewModel).FillMainMenu(this, OpenFirstPage);
        }

        /// <summary>
        /// Sends one position at once and then one every 15 seconds; returning true keeps the timer
        /// alive, and each call to this method starts another timer, so two calls give two lookups
        /// per interval.
        /// </summary>
        public async void StartLocationTimer()
        {
            if (locationConsent == null)
            {
                locationConsent = DependencyService.Get<ILocationConsent>();
                LocationHandleReceivedMessages();
                locationConsent.GetLocationConsent();
            }

            await StartLocationTimerAsync();
            Device.StartTimer(TimeSpan.FromSeconds(15.00), () =>
            {
                // The returned task is not awaited, so the tick returns at once while the lookup
                // continues on its own.
                StartLocationTimerAsync();
                return true;
            });
        }

        public async Task StartLocationTimerAsync()
        {
            // GetCurrentPosition is async void, so this returns before the position lookup
            // completes.
            GetCurrentPosition();
        }

        public async void GetCurrentPosition()
        {
            await GetCurrentPositionAsync();
        }

        /// <summary>
        /// Static so the message handlers below can call it too; a null position sends nothing, and
        /// the request result is not awaited.
        /// </summary>
        public static void SendPosition(Position position)
        {
            if (position != null)
            {
                GeoCoordinate coordinate = new GeoCoordinate(position.Latitude, position.Longitude);
                SetUserLocationRequest request = new SetUserLocationRequest();
                request.Location = coordinate;
                RequestManager.SendRequest<ExecutionResult>(null, "common/set-user-location", request, false);
            }
        }
        public async Task GetCurrentPositionAsync()
        {
            try
            {
                var locator = CrossGeolocator.Current;
                // Geolocator plugin accuracy is in metres.
                locator.DesiredAccuracy = 20;

                // Needs both device support and the user's location setting switched on; otherwise
                // the tick quietly does nothing.
                if (locator.IsGeolocationAvailable == true &&
                    locator.IsGeolocationEnabled == true)
                {
                    try
                    {
                        // Waits up to 20 seconds with heading included; since the timer fires
                        // every 15 seconds, a slow lookup can still be running when the next tick
                        // starts another.
                        var position = await locator.GetPositionAsync(TimeSpan.FromSeconds(20.00), null, true);
                        SendPosition(position);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A ClassId of "2" yields ItemIndex 2 and picks the third top-level item; "2-1" yields
        /// ParentItemIndex 2 and ItemIndex 1 and picks the second child of that item.
        /// </summary>
        private void Menu_OnTapped(object sender, MenuListViewTappedEventArgs e)
        {
            if (e.ParentItemIndex.HasValue)
            {
                NavigateTo(menuPage.Menu.ItemList[e.ParentItemIndex.Value].ItemList[e.ItemIndex]);
            }
            else
            {
                NavigateTo(menuPage.Menu.ItemList[e.ItemIndex]);
            }
        }

        /// <summary>
        /// Keeps at most one top-level item selected, toggles expansion on parents, highlights the
        /// tapped child together with its parent, and opens a page only for items without children.
        /// </summary>
        void NavigateTo(MenuItem menu)
        {
            // Read before the loop clears it; otherwise a parent tap could never collapse an
            // expanded submenu.
            bool wasSelected = menu.Selected;
            for (int i = 0; i < menuPage.Menu.ItemList.Count; i++)
            {
                menuPage.Menu.ItemList[i].Selected = false;
            }

            if (menu.IsSubMenu)
            {
                for (int i = 0; i < menu.Parent.ItemList.Count; i++)
                {
                    menu.Parent.ItemList[i].Selected = false;
                }
                menu.Selected = true;
                // The parent was cleared by the top-level loop, so it is selected again;
                // IsSubMenuVisible depends on it and would otherwise hide the submenu holding the
                // tapped child.
                menu.Parent.Selected = true;
            }
            if (menu.HasChildren)
            {
                // Example: tapping an expanded parent gives wasSelected true, so Selected becomes
                // false and its submenu collapses; tapping it again expands it.
                menu.Selected = !wasSelected;
            }
            else
            {
                menu.Selected = true;
                if (!menu.IsSubMenu)
                {
                    // A top-level leaf was tapped, so every child row of every parent is
                    // unhighlighted to leave only one highlighted row.
                    List<MenuItem> menuItemsHaveSubMenu = menuPage.Menu.ItemList.Where(o => o.HasChildren).ToList();

                    for (int i = 0; i < menuItemsHaveSubMenu.Count; i++)
                    {
                        for (int j = 0; j < menuItemsHaveSubMenu[i].ItemList.Count; j++)
                        {
                            menuItemsHaveSubMenu[i].ItemList[j].Selected = false;
                        }
                    }
                }
            }

            if (!menu.HasChildren)
            {
                OpenPageWithMenuItem(menu);
            }
        }

        /// <summary>
        /// Highlights the bottom tab whose Code matches, then builds the page through reflection.
        /// TargetType needs a public constructor that fits TargetTypeParam, or
        /// Activator.CreateInstance throws. Setting IsPresented to false closes the menu.
        /// </summary>
        public void OpenPageWithMenuItem(MenuItem menu)
        {
            for (int i = 0; i < App.BottomTabBarMenuItems.Count; i++)
            {
                App.BottomTabBarMenuItems[i].Selected = App.BottomTabBarMenuItems[i].Code == menu.Code;
            }

            Page page = (Page)Activator.CreateInstance(menu.TargetType, menu.TargetTypeParam);
            Detail = new NavigationPage(page);
            IsPresented = false;
        }

        /// <summary>
        /// Url is passed as the only constructor argument of WebViewPage or Dashboard; the parent
        /// view model is attached only when the new page's binding context is a BaseViewModel.
        /// </summary>
        public void OpenPageWithUrl(string Url, BaseViewModel ParentViewModel = null, bool IsWebViewPage = false)
        {
            Page page = null;
            if (IsWebViewPage)
                page = (Page)Activator.CreateInstance(typeof(WebViewPage), Url);
            else
                page = (Page)Activator.CreateInstance(typeof(Dashboard), Url);
            if (ParentViewModel != null && page.BindingContext is BaseViewModel pageViewModel)
                pageViewModel.ParentViewModel = ParentViewModel;

            Detail = new NavigationPage(page);
            IsPresented = false;
        }

        #region LocationTimer
        /// <summary>
        /// Reads the stored flag by blocking on the async read and starts the service only when the
        /// stored value is exactly "1"; a missing value does nothing.
        /// </summary>
        private void LocationValidateStatus()
        {
            var serviceStatus = SecureStorage.GetAsync(Constants.SERVICE_STATUS_KEY).Result;

            if (serviceStatus != null)
            {
                if (serviceStatus.Equals("1"))
                {
                    LocationStart();
                }
            }
        }

        /// <summary>
        /// Stores "1" without awaiting the write, so a later LocationValidateStatus call starts the
        /// service again.
        /// </summary>
        private void LocationStart()
        {
            // Send a start message
            MessagingCenter.Send(new StartServiceMessage(), "ServiceStarted");
            //Flag the service was started
            SecureStorage.SetAsync(Constants.SERVICE_STATUS_KEY, "1");
        }

        /// <summary>
        /// All three subscriptions use this page as subscriber. Location messages are passed to
        /// SendPosition on the main thread. The stop and error messages only queue an empty action
        /// on the main thread.
        /// </summary>
        private void LocationHandleReceivedMessages()
        {
            MessagingCenter.Subscribe<LocationMessage>(this, "Location", (message) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    SendPosition(new Position() { Latitude = message.Latitude, Longitude = message.Longitude });
                });
            });

            MessagingCenter.Subscribe<StopServiceMessage>(this, "ServiceStopped", (message) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                });
            });

            MessagingCenter.Subscribe<LocationErrorMessage>(this, "LocationError", (message) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                });
            });
        }
        #endregion
        /// <summary>
        /// Same pattern as StartLocationTimer: one check right away, then one every 15 seconds for
        /// as long as the app runs.
        /// </summary>
        public async void StartMobileAppSplashNotificationTimer()
        {
            await StartMobileAppSplashNotificationTimerAsync();
            Device.StartTimer(TimeSpan.FromSeconds(15.00), () =>
            {
                StartMobileAppSplashNotificationTimerAsync();
                return true;
            });
        }

        /// <summary>
        /// On iOS, swiping to open the menu is turned off on the app's current main page, read as
        /// this MainPage type.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (Device.RuntimePlatform == "iOS")
            {
                var mainPage = Xamarin.Forms.Application.Current.MainPage as DalroVo.ViewModels.MainPage;
                mainPage.IsGestureEnabled = false;
            }
        }
        public async Task StartMobileAppSplashNotificationTimerAsync()
        {
            // The check needs a logged-in user with a non-zero UserID. The flag blocks a second
            // modal from stacking on top of an open one. Nothing in this class resets it, so it
            // must be cleared elsewhere when the view closes.
            // A tick while an earlier request is still waiting for its answer asks nothing.
            if (UserManagement.UserInfo != null && UserManagement.UserInfo.UserID != 0 && !MobileAppSplashNotificationPageIsActive && !MobileAppSplashNotificationRequestIsActive)
            {
                // A plain request; the server decides which notification comes next.
                RequestEntityBase request = new RequestEntityBase();

                MobileAppSplashNotificationRequestIsActive = true;
                OSMobileAppSplashNotificationResponse response = await RequestManager.SendRequest<OSMobileAppSplashNotificationResponse>(null, "get-next-mobile-app-splash-notification", request, true);
                MobileAppSplashNotificationRequestIsActive = false;
                // A modal is shown only when the status is OK and data is present; any other
                // response just waits for the next tick.
                if (response.Status == EnmResponseStatus.OK && response.NotificationData != null)
                {
                    MobileAppSplashNotificationView view = new MobileAppSplashNotificationView(response.NotificationData);
                    view.IsModalPage = true;
                    view.SetHeaderApperance();
                    // Set before the push so that a tick arriving during the push animation is
                    // already blocked.
                    MobileAppSplashNotificationPageIsActive = true;
                    await Navigation.PushModalAsync(view);
                }
            }
        }
    }

    /// <summary>
    /// A node in the two-level menu: ItemList holds children, Parent points back up, and IsSubMenu
    /// marks child rows. The display properties have no setters and are computed from Selected and
    /// HasChildren, so the Selected setter raises change events for them.
    /// </summary>
    public class MenuItem : INotifyPropertyChanged
    {
        private string _Badge;

        private bool _BadgeVisible;

        private Color _IconColor;

        public int ID { get; set; }

        public string Title { get; set; }

        public string Code { get; set; }

        public string IconSource { get; set; }

        public Type TargetType { get; set; }

        public object[] TargetTypeParam { get; set; }

        /// <summary>
        /// Backing storage for Selected; changing it directly raises no change events.
        /// </summary>
        private bool _Selected { get; set; }

        public bool Selected
        {
            get { return _Selected; }
            set
            {
                // Change events are raised for every property whose value depends on Selected, so
                // bound rows update their colour, arrow, height and submenu visibility.
                _Selected = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("BackgroundColor"));
                    PropertyChanged(this, new PropertyChangedEventArgs("TextColor"));
                    PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
                    PropertyChanged(this, new PropertyChangedEventArgs("HasChildren"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsSubMenuVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("HeightRequest"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ArrowText"));
                }
            }
        }

        public string Badge
        {
            get { return _Badge; }
            set
            {
                _Badge = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Badge"));
                }
            }
        }

        public bool BadgeVisible
        {
            get { return _BadgeVisible; }
            set
            {
                _BadgeVisible = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("BadgeVisible"));
                }
            }
        }

        /// <summary>
        /// Only a selected leaf gets the highlight colour; an expanded parent keeps the default
        /// text colour.
        /// </summary>
        public Color TextColor
        {
            get
            {
                if (this.Selected && !this.HasChildren)
                {
                    return Color.FromHex("727cf5");
                }
                else
                {
                    return Color.FromHex("000000");
                }
            }
        }

        public Color IconColor
        {
            get { return _IconColor; }
            set
            {
                _IconColor = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IconColor"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Color BackgroundColor
        {
            get
            {
                if (this.Selected && !this.HasChildren)
                {
                    return Color.FromHex(App.SolMenuArkaPlanRengi);
                }
                else
                {
                    return Color.FromHex(App.SolMenuArkaPlanRengi);
                }
            }
        }

        public List<MenuItem> ItemList { get; set; }

        public MenuItem Parent { get; set; }

        /// <summary>
        /// One glyph for an expanded parent and another for every other case; the arrow label in
        /// MenuListView binds to it.
        /// </summary>
        public string ArrowText
        {
            get
            {
                if (this.HasChildren && this.Selected)
                {
                    return "\uf077";
                }
                else
                {
                    return "\uf078";
                }
            }
        }

        public bool IsSubMenuVisible
        {
            get
            {
                return this.HasChildren && this.Selected;
            }
        }

        /// <summary>
        /// Example: an expanded parent with 3 children gives 45 + 3 × 36 = 153; when collapsed it
        /// gives 45. Each 36 is a 35-high child row plus its 1-high separator in RenderMenuItems.
        /// </summary>
        public int HeightRequest
        {
            get
            {
                if (this.HasChildren && this.Selected)
                {
                    return 45 + (this.ItemList.Count * 36);
                }
                else
                {
                    return 45;
                }
            }
        }

        /// <summary>
        /// Treats a null ItemList like an empty one, so leaf items can leave ItemList unset.
        /// </summary>
        public bool HasChildren
        {
            get
            {
                return ItemList != null && ItemList.Count > 0;
            }
        }

        public bool IsIntranetHomePage { get; set; }

        public bool IsSubMenu { get; set; }

        public bool IsParentMenu
        {
            get { return !IsSubMenu; }
        }
    }

    public class MenuListData : System.Collections.ObjectModel.ObservableCollection<MenuItem>
    {
    }

    /// <summary>
    /// Parses the ClassId written by MenuListView: "j" for a top-level row, "j-k" for a child row;
    /// int.Parse throws if either part is not a number.
    /// </summary>
    public class MenuListViewTappedEventArgs : EventArgs
    {

        public int ItemIndex { get; set; }
        public int? ParentItemIndex { get; set; }

        public MenuListViewTappedEventArgs(string ClassId)
        {
            if (ClassId.Contains("-"))
            {
                this.ParentItemIndex = int.Parse(ClassId.Split('-')[0]);
                this.ItemIndex = int.Parse(ClassId.Split('-')[1]);
            }
            else
            {
                this.ItemIndex = int.Parse(ClassId);
            }
        }
    }

    /// <summary>
    /// Renders the rows only when RenderMenuItems is called, so ItemList must be filled first;
    /// later changes to the collection are not drawn until it is called again.
    /// </summary>
    public class MenuListView : StackLayout
    {
        public MenuListData ItemList { get; set; }

        public event EventHandler<MenuListViewTappedEventArgs> OnTapped;

        public MenuListView()
        {
            ItemList = new MenuListData();

            VerticalOptions = LayoutOptions.Start;
            Spacing = 0;
            BackgroundColor = Color.FromHex("FFFFFF");
        }

        public void RenderMenuItems()
        {
            // Clearing first lets repeated calls rebuild the list instead of adding duplicate
            // rows.
            Children.Clear();
            for (int j = 0; j < ItemList.Count; j++)
            {
                // The three star columns split the width 1:8:2, giving icon, title and badge or
                // arrow about 9%, 73% and 18% each.
                Grid item = new Grid { Margin = new Thickness(10, 0, 0, 0), VerticalOptions = LayoutOptions.Fill };
                item.HeightRequest = 45;
                item.ColumnDefinitions = new ColumnDefinitionCollection();
                item.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                item.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
                item.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                item.RowDefinitions = new RowDefinitionCollection();
                item.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                Label lblIcon = new Label { HeightRequest = 45, Style = Models.Util.GetStyle("lblMenuItemIkon") };
                lblIcon.Text = ItemList[j].IconSource;
                lblIcon.BindingContext = ItemList[j];
                lblIcon.SetBinding(Label.TextColorProperty, "IconColor");

                Label lblTitle = new Label { HeightRequest = 45, Style = Models.Util.GetStyle("lblMenuItemTxt") };
                lblTitle.Text = ItemList[j].Title;
                lblTitle.BindingContext = ItemList[j];
                lblTitle.SetBinding(Label.TextColorProperty, "TextColor");
                // The badge view is built only when Badge is non-null at render time.
                if (ItemList[j].Badge != null)
                {

                    TORSATRABadgeView badgeView = new TORSATRABadgeView(35, 15) { BoxColor = Color.FromHex("727CF5") };
                    StackLayout badgeHolder = new StackLayout { Margin = new Thickness(0, 0, 9, 0) };
                    badgeHolder.HeightRequest = 25;
                    badgeHolder.WidthRequest = 35;
                    badgeHolder.HorizontalOptions = LayoutOptions.End;
                    badgeHolder.VerticalOptions = LayoutOptions.Center;
                    badgeView.SetBinding(TORSATRABadgeView.TextProperty, "Badge");
                    badgeView.SetBinding(TORSATRABadgeView.IsVisibleProperty, "BadgeVisible");

                    badgeHolder.Children.Add(badgeView);

                    item.Children.Add(badgeHolder, 2, 0);
                }

                item.Children.Add(lblIcon, 0, 0);
                item.Children.Add(lblTitle, 1, 0);

                // The arrow shares column 2 with the badge, so an item with children and a badge
                // has both in the same cell.
                if (ItemList[j].ItemList != null && ItemList[j].ItemList.Count > 0)
                {
                    Label lblArrow = new Label { HeightRequest = 45, Style = Models.Util.GetStyle("lblMenuItemArrow") };
                    lblArrow.BindingContext = ItemList[j];
                    lblArrow.SetBinding(Label.TextProperty, "ArrowText");
                    lblArrow.SetBinding(Label.TextColorProperty, "TextColor");

                    StackLayout arrowHolder = new StackLayout { Margin = new Thickness(0, 0, 13, 0), HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center };
                    arrowHolder.Children.Add(lblArrow);
                    item.Children.Add(arrowHolder, 2, 0);
                }

                var stack = new StackLayout { VerticalOptions = LayoutOptions.Start, Spacing = 0 };

                stack.Children.Add(item);

                stack.BindingContext = ItemList[j];
                stack.SetBinding(StackLayout.BackgroundColorProperty, "BackgroundColor");

                // Binding the height lets the row grow to include its submenu when the parent is
                // selected.
                stack.SetBinding(StackLayout.HeightRequestProperty, "HeightRequest");

                Children.Add(stack);

                Children.Add(new StackLayout { HeightRequest = 1, BackgroundColor = Color.FromHex("F0F0F0"), VerticalOptions = LayoutOptions.Start });

                var tgr = new TapGestureRecognizer();
                // The row index travels in ClassId so the tap handler can find the item without
                // any other lookup.
                item.ClassId = j.ToString();
                item.GestureRecognizers.Add(tgr);

                //  tap function
                tgr.Tapped += tgr_Tapped;

                if (ItemList[j].ItemList != null && ItemList[j].ItemList.Count > 0)
                {
                    var subStack = new StackLayout { VerticalOptions = LayoutOptions.Start, Spacing = 0 };
                    for (int k = 0; k < ItemList[j].ItemList.Count; k++)
                    {
                        subStack.Children.Add(new StackLayout { HeightRequest = 1, BackgroundColor = Color.FromHex("F0F0F0") });

                        var subStackInner = new StackLayout { HeightRequest = 35, Margin = new Thickness(40, 0, 0, 0), VerticalOptions = LayoutOptions.Start };
                        var subLabel = new Label { Style = Models.Util.GetStyle("lblMenuItemTxt"), Margin = new Thickness(10, 0, 0, 0), HeightRequest = 35 };
                        subLabel.Text = ItemList[j].ItemList[k].Title;
                        subLabel.BindingContext = ItemList[j].ItemList[k];
                        subLabel.SetBinding(Label.TextColorProperty, "TextColor");
                        subStackInner.Children.Add(subLabel);

                        subStackInner.BindingContext = ItemList[j].ItemList[k];
                        subStackInner.SetBinding(StackLayout.BackgroundColorProperty, "BackgroundColor");

                        var subTgr = new TapGestureRecognizer();
                        // The "j-k" form is what MenuListViewTappedEventArgs splits into parent
                        // and child indexes.
                        subStackInner.ClassId = j.ToString() + "-" + k.ToString();
                        subStackInner.GestureRecognizers.Add(subTgr);

                        //  tap function
                        subTgr.Tapped += tgr_Tapped;

                        subStack.Children.Add(subStackInner);
                    }

                    subStack.BindingContext = ItemList[j];
                    // The submenu shows only while its parent's IsSubMenuVisible is true, which
                    // follows the parent's Selected flag.
                    subStack.SetBinding(StackLayout.IsVisibleProperty, "IsSubMenuVisible");

                    stack.Children.Add(subStack);
                }
            }
        }

        /// <summary>
        /// Senders are the Grid rows and child StackLayouts, both Layouts, so their ClassId can be
        /// read the same way; with no subscriber the tap is dropped.
        /// </summary>
        private void tgr_Tapped(object sender, EventArgs e)
        {
            if (OnTapped != null)
            {
                OnTapped(this, new MenuListViewTappedEventArgs((sender as Layout).ClassId));
            }
        }
    }
}
