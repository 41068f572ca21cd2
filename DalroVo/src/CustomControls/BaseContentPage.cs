/*
 * Serves as the shared base page, built on SlideOverKit's MenuContainerPage. It provides bindable
 * settings for a templated header (icons, visibility flags, commands) and routines that style and
 * fill the header and bottom tab bar from static App settings. The constructor hides the native
 * navigation bar, registers two pop-over views and hides the template's top and bottom bars.
 * SetHeaderApperance and SetBottomBarApperance show those bars again, so callers run them after
 * construction. Template elements are found by name through FindTemplateElementByName, and back
 * presses, refreshes and terminal sub-user actions go to a BaseViewModel binding context or to the
 * application's MainPage.
 */
using System;
using SlideOverKit;
using Xamarin.Forms;
using DalroVo.ViewModels;

namespace DalroVo.CustomControls
{
    public class BaseContentPage : MenuContainerPage
    {
        public BaseContentPage()
        {
            // Turns off the NavigationPage bar for this page, so the only header shown is the one
            // in the page's control template.
            NavigationPage.SetHasNavigationBar(this, false);

            // Only the top edge is padded, by App.StatusBarHeight; with a height of 24 the content
            // starts 24 units below the top of the screen and the sides and bottom stay flush.
            Padding = new Thickness(0, App.StatusBarHeight, 0, 0);

            // These keys are read back by name elsewhere, for example PopupViews["AppsPopOver"] in
            // SetHeaderApperance, so a key changed here has to change there too.
            this.PopupViews.Add("AppsPopOver", new Views.AppsPopOverView());
            this.PopupViews.Add("ProfilePopOver", new Views.ProfilePopOverView());

            // Lookups that find nothing return null, which is why the result is checked before
            // use. The bar stays hidden until SetHeaderApperance makes it visible.
            StackLayout stackLayoutSubUserInfoBar = FindTemplateElementByName<StackLayout>("slTopBar");
            if (stackLayoutSubUserInfoBar != null)
            {
                stackLayoutSubUserInfoBar.IsVisible = false;
            }

            // The bottom bar starts hidden; SetBottomBarApperance decides whether it shows, based
            // on IsModalPage and the number of tab items.
            StackLayout stackLayoutBottomBar = FindTemplateElementByName<StackLayout>("slBottomBar");
            if (stackLayoutBottomBar != null)
            {
                stackLayoutBottomBar.IsVisible = false;
            }
        }

        #region HeaderTitle olarak kullanabilmek için
        /// <summary>
        /// Defaults to an empty string and flows one way into the page.
        /// </summary>
        public static readonly BindableProperty HeaderTitleProperty = BindableProperty.Create("HeaderTitle", typeof(string), typeof(BaseContentPage), "", BindingMode.OneWay);
        public String HeaderTitle
        {
            get { return (string)GetValue(HeaderTitleProperty); }
            // A binding writes through SetValue directly rather than through this setter, so only
            // code that assigns HeaderTitle updates the label below.
            set {
                SetValue(HeaderTitleProperty, value);
                // Requires the template to contain a Label named lblPageHeader, because the lookup
                // result is dereferenced without a null check.
                FindTemplateElementByName<Label>("lblPageHeader").Text = value; 
            }
        }
        #endregion

        #region HeaderColor özelliklerini tanıtıyoruz
        public static readonly BindableProperty HeaderColorProperty = BindableProperty.Create("HeaderColor", typeof(string), typeof(BaseContentPage), "#FFFFFF", BindingMode.OneWay);
        public String HeaderColor
        {
            get { return (string)GetValue(HeaderColorProperty); }
            set { SetValue(HeaderColorProperty, value);}
        }
        #endregion

        #region MenuButtonIcon olarak kullanabilmek için
        public static readonly BindableProperty MenuButtonIconProperty = BindableProperty.Create("MenuButtonIcon", typeof(string), typeof(BaseContentPage), "\uf0c9", BindingMode.OneWay);
        public String MenuButtonIcon
        {
            get { return (string)GetValue(MenuButtonIconProperty); }
            set { SetValue(MenuButtonIconProperty, value);}
        }
        #endregion

        #region MenuButtonVisible özelliklerini tanıtıyoruz
        /// <summary>
        /// The only visibility flag here that defaults to true; the back, close, right, apps and
        /// profile buttons all start hidden.
        /// </summary>
        public static readonly BindableProperty MenuButtonVisibleProperty = BindableProperty.Create("MenuButtonVisible", typeof(bool), typeof(BaseContentPage), true, BindingMode.OneWay);
        public bool MenuButtonVisible
        {
            get { return (bool)GetValue(MenuButtonVisibleProperty); }
            set { SetValue(MenuButtonVisibleProperty, value);}
        }
        #endregion

        #region BackButtonIcon olarak kullanabilmek için
        public static readonly BindableProperty BackButtonIconProperty = BindableProperty.Create("BackButtonIcon", typeof(string), typeof(BaseContentPage), "\uf053", BindingMode.OneWay);
        public String BackButtonIcon
        {
            get { return (string)GetValue(BackButtonIconProperty); }
            set { SetValue(BackButtonIconProperty, value);}
        }
        #endregion

        #region BackButtonVisible özelliklerini tanıtıyoruz
        public static readonly BindableProperty BackButtonVisibleProperty = BindableProperty.Create("BackButtonVisible", typeof(bool), typeof(BaseContentPage), false, BindingMode.OneWay);
        public bool BackButtonVisible
        {
            get { return (bool)GetValue(BackButtonVisibleProperty); }
            set { SetValue(BackButtonVisibleProperty, value); }
        }
        #endregion

        #region IsModalPage özelliğini tanıtıyoruz
        /// <summary>
        /// A plain CLR property, not bindable. SetBottomBarApperance reads it, so it has to be set
        /// before that method runs for the bottom bar to be left empty and hidden on modal pages.
        /// </summary>
        public bool IsModalPage { get; set; }
        #endregion

        #region ModalCloseButtonIcon olarak kullanabilmek için
        public static readonly BindableProperty ModalCloseButtonIconProperty = BindableProperty.Create("ModalCloseButtonIcon", typeof(string), typeof(BaseContentPage), "\uf00d", BindingMode.OneWay);
        public String ModalCloseButtonIcon
        {
            get { return (string)GetValue(ModalCloseButtonIconProperty); }
            set { SetValue(ModalCloseButtonIconProperty, value); }
        }
        #endregion

        #region ModalCloseButtonVisible özelliklerini tanıtıyoruz
        public static readonly BindableProperty ModalCloseButtonVisibleProperty = BindableProperty.Create("ModalCloseButtonVisible", typeof(bool), typeof(BaseContentPage), false, BindingMode.OneWay);
        public bool ModalCloseButtonVisible
        {
            get { return (bool)GetValue(ModalCloseButtonVisibleProperty); }
            set { SetValue(ModalCloseButtonVisibleProperty, value); }
        }
        #endregion

        #region RightButtonIcon olarak kullanabilmek için
        public static readonly BindableProperty RightButtonIconProperty = BindableProperty.Create("RightButtonIcon", typeof(string), typeof(BaseContentPage), "\uf0b0", BindingMode.OneWay);
        public String RightButtonIcon
        {
            get { return (string)GetValue(RightButtonIconProperty); }
            set { SetValue(RightButtonIconProperty, value);}
        }
        #endregion

        #region RightButtonVisible özelliklerini tanıtıyoruz
        public static readonly BindableProperty RightButtonVisibleProperty = BindableProperty.Create("RightButtonVisible", typeof(bool), typeof(BaseContentPage), false, BindingMode.OneWay);
        public bool RightButtonVisible
        {
            get { return (bool)GetValue(RightButtonVisibleProperty); }
            set { SetValue(RightButtonVisibleProperty, value); }
        }
        #endregion

        #region AppsButtonIcon olarak kullanabilmek için
        public static readonly BindableProperty AppsButtonIconProperty = BindableProperty.Create("AppsButtonIcon", typeof(string), typeof(BaseContentPage), "\uf009", BindingMode.OneWay);
        public String AppsButtonIcon
        {
            get { return (string)GetValue(AppsButtonIconProperty); }
            set { SetValue(AppsButtonIconProperty, value);}
        }
        #endregion

        #region AppsButtonVisible özelliklerini tanıtıyoruz
        public static readonly BindableProperty AppsButtonVisibleProperty = BindableProperty.Create("AppsButtonVisible", typeof(bool), typeof(BaseContentPage), false, BindingMode.OneWay);
        public bool AppsButtonVisible
        {
            get { return (bool)GetValue(AppsButtonVisibleProperty); }
            set { SetValue(AppsButtonVisibleProperty, value); }
        }
        #endregion

        #region ProfileButtonIcon olarak kullanabilmek için
        public static readonly BindableProperty ProfileButtonIconProperty = BindableProperty.Create("ProfileButtonIcon", typeof(string), typeof(BaseContentPage), "\uf2bd", BindingMode.OneWay);
        public String ProfileButtonIcon
        {
            get { return (string)GetValue(ProfileButtonIconProperty); }
            set { SetValue(ProfileButtonIconProperty, value);}
        }
        #endregion

        #region ProfileButtonVisible özelliklerini tanıtıyoruz
        public static readonly BindableProperty ProfileButtonVisibleProperty = BindableProperty.Create("ProfileButtonVisible", typeof(bool), typeof(BaseContentPage), false, BindingMode.OneWay);
        public bool ProfileButtonVisible
        {
            get { return (bool)GetValue(ProfileButtonVisibleProperty); }
            set { SetValue(ProfileButtonVisibleProperty, value); }
        }
        #endregion

        #region SubUserContainerVisible özelliklerini tanıtıyoruz
        public static readonly BindableProperty SubUserContainerVisibleProperty = BindableProperty.Create("SubUserContainerVisible", typeof(bool), typeof(BaseContentPage), true, BindingMode.OneWay);
        public bool SubUserContainerVisible
        {
            // The getter ignores the stored value and reports whether a sub-user is present on
            // Business.UserManagement.UserInfo. Anything that reads the BindableProperty itself
            // still sees the stored value, which defaults to true.
            get { 
                if (Business.UserManagement.UserInfo == null || Business.UserManagement.UserInfo.SubUserInfo == null)
                {
                    return false;
                }
                return true;

            }
            set { SetValue(SubUserContainerVisibleProperty, value); }
        }
        #endregion

        #region UserIcon olarak kullanabilmek için
        public static readonly BindableProperty UserIconProperty = BindableProperty.Create("UserIcon", typeof(string), typeof(BaseContentPage), "\uf007", BindingMode.OneWay);
        public String UserIcon
        {
            get { return (string)GetValue(UserIconProperty); }
            set { SetValue(UserIconProperty, value); }
        }
        #endregion

        #region ChangeUserIcon olarak kullanabilmek için
        public static readonly BindableProperty ChangeUserIconProperty = BindableProperty.Create("ChangeUserIcon", typeof(string), typeof(BaseContentPage), "\uf079", BindingMode.OneWay);
        public String ChangeUserIcon
        {
            get { return (string)GetValue(ChangeUserIconProperty); }
            set { SetValue(ChangeUserIconProperty, value); }
        }
        #endregion

        #region TerminalLogoutIcon olarak kullanabilmek için
        public static readonly BindableProperty TerminalLogoutIconProperty = BindableProperty.Create("TerminalLogoutIcon", typeof(string), typeof(BaseContentPage), "\uf2f5", BindingMode.OneWay);
        public String TerminalLogoutIcon
        {
            get { return (string)GetValue(TerminalLogoutIconProperty); }
            set { SetValue(TerminalLogoutIconProperty, value); }
        }
        #endregion

        #region SubUserName olarak kullanabilmek için
        public static readonly BindableProperty SubUserNameProperty = BindableProperty.Create("SubUserName", typeof(string), typeof(BaseContentPage), "\uf2bd", BindingMode.OneWay);
        public String SubUserName
        {
            get {
                // Like SubUserContainerVisible, this reads live user state instead of the stored
                // value, giving an empty string when there is no user info or no sub-user.
                if (Business.UserManagement.UserInfo == null || Business.UserManagement.UserInfo.SubUserInfo == null)
                {
                    return "";
                }
                return Business.UserManagement.UserInfo.SubUserInfo.Name;
            }
            set { SetValue(SubUserNameProperty, value); }
        }
        #endregion

        #region MenuCommand özelliklerini tanıtıyoruz
        /// <summary>
        /// Holds null until a page or its view model assigns a command; the same holds for every
        /// command property below.
        /// </summary>
        public static readonly BindableProperty MenuCommandProperty = BindableProperty.Create("MenuCommand", typeof(Command), typeof(BaseContentPage), null, BindingMode.OneWay);
        public Command MenuCommand
        {
            get { return (Command)GetValue(MenuCommandProperty); }
            set { SetValue(MenuCommandProperty, value); }
        }
        #endregion

        #region DontRefreshPageOnResume özelliğini tanıtıyoruz
        /// <summary>
        /// When true, RefreshPage does nothing, even when it is called with ForceRefresh set.
        /// </summary>
        public bool DontRefreshPageOnResume { get; set; }
        #endregion

        #region BackCommand özelliklerini tanıtıyoruz
        public static readonly BindableProperty BackCommandProperty = BindableProperty.Create("BackCommand", typeof(Command), typeof(BaseContentPage), null, BindingMode.OneWay);
        public Command BackCommand
        {
            get { return (Command)GetValue(BackCommandProperty); }
            set { SetValue(BackCommandProperty, value); }
        }
        #endregion

        #region ModalCloseCommand özelliklerini tanıtıyoruz
        public static readonly BindableProperty ModalCloseCommandProperty = BindableProperty.Create("ModalCloseCommand", typeof(Command), typeof(BaseContentPage), null, BindingMode.OneWay);
        public Command ModalCloseCommand
        {
            get { return (Command)GetValue(ModalCloseCommandProperty); }
            set { SetValue(ModalCloseCommandProperty, value); }
        }
        #endregion

        #region FilterCommand özelliklerini tanıtıyoruz
        public static readonly BindableProperty FilterCommandProperty = BindableProperty.Create("FilterCommand", typeof(Command), typeof(BaseContentPage), null, BindingMode.OneWay);
        public Command FilterCommand
        {
            get { return (Command)GetValue(FilterCommandProperty); }
            set { SetValue(FilterCommandProperty, value); }
        }
        #endregion

        #region AppsCommand özelliklerini tanıtıyoruz
        public static readonly BindableProperty AppsCommandProperty = BindableProperty.Create("AppsCommand", typeof(Command), typeof(BaseContentPage), null, BindingMode.OneWay);
        public Command AppsCommand
        {
            get { return (Command)GetValue(AppsCommandProperty); }
            set { SetValue(AppsCommandProperty, value); }
        }
        #endregion

        #region ProfileCommand özelliklerini tanıtıyoruz
        public static readonly BindableProperty ProfileCommandProperty = BindableProperty.Create("ProfileCommand", typeof(Command), typeof(BaseContentPage), null, BindingMode.OneWay);
        public Command ProfileCommand
        {
            get { return (Command)GetValue(ProfileCommandProperty); }
            set { SetValue(ProfileCommandProperty, value); }
        }
        #endregion

        #region TerminalChangeUserCommand özelliklerini tanıtıyoruz
        public static readonly BindableProperty TerminalChangeUserCommandProperty = BindableProperty.Create("TerminalChangeUserCommand", typeof(Command), typeof(BaseContentPage), null, BindingMode.OneWay);
        public Command TerminalChangeUserCommand
        {
            get { return (Command)GetValue(TerminalChangeUserCommandProperty); }
            set { SetValue(TerminalChangeUserCommandProperty, value); }
        }
        #endregion

        #region TerminalLogoutCommand özelliklerini tanıtıyoruz
        public static readonly BindableProperty TerminalLogoutCommandProperty = BindableProperty.Create("TerminalLogoutCommand", typeof(Command), typeof(BaseContentPage), null, BindingMode.OneWay);
        public Command TerminalLogoutCommand
        {
            get { return (Command)GetValue(TerminalLogoutCommandProperty); }
            set { SetValue(TerminalLogoutCommandProperty, value); }
        }
        #endregion

        /// <summary>
        /// Swaps the menu button for the close button; the back button is left as it is.
        /// </summary>
        public void ShowModalCloseButton()
        {
            MenuButtonVisible = false;
            ModalCloseButtonVisible = true;
        }

        public void ShowBackButton()
        {
            BackButtonVisible = true;
        }
        /// <summary>
        /// Pages opened from a web view route the logout through MainPage. Other pages ask their
        /// view model to change its URL.
        /// </summary>
        public void TerminalLogout(bool FromWebViewPage = false)
        {
            if(FromWebViewPage)
            {
                // The web-view path runs only for a BaseViewModel that has a ParentViewModel. It
                // returns either way, so a page without one does nothing.
                if (BindingContext is BaseViewModel && (BindingContext as BaseViewModel).ParentViewModel != null)
                {
                    // Requires Application.Current.MainPage to be a MainPage; any other root page
                    // gives null here and the next call fails.
                    MainPage mainPage = Application.Current.MainPage as MainPage;
                    mainPage.OpenPageWithUrl("/terminal-sub-user-logout", null, false);
                }
                return;
            }

            // Passes true as the second argument to PageUrlChanged; that is the same value the
            // change-user route passes.
            if (BindingContext is BaseViewModel)
            {
                (BindingContext as BaseViewModel).PageUrlChanged("/terminal-sub-user-logout", true);
            }
        }
        public void TerminalChangeUser(bool FromWebViewPage = false)
        {
            // Dereferences UserInfo and SubUserInfo without checks, so a sub-user must be signed
            // in before this is called. The route needs both raw IDs to be non-null, but it is
            // built from their Enc counterparts.
            if(Business.UserManagement.UserInfo.SubUserInfo.CalisilanTerminalAlanID != null)
            {
                if (Business.UserManagement.UserInfo.SubUserInfo.CalisilanTerminalAlanTipiID != null)
                {
                    // With CalisilanTerminalAlanIDEnc "a1" and CalisilanTerminalAlanTipiIDEnc
                    // "b2", the route becomes "/terminal-change-sub-user/a1/b2".
                    string url = "/terminal-change-sub-user/" + Business.UserManagement.UserInfo.SubUserInfo.CalisilanTerminalAlanIDEnc + "/" + Business.UserManagement.UserInfo.SubUserInfo.CalisilanTerminalAlanTipiIDEnc;
                    // Mirrors TerminalLogout: web-view pages go through MainPage when the view
                    // model has a parent, and other pages change the view model's URL.
                    if (FromWebViewPage)
                    {
                        if (BindingContext is BaseViewModel && (BindingContext as BaseViewModel).ParentViewModel != null)
                        {
                            MainPage mainPage = Application.Current.MainPage as MainPage;
                            mainPage.OpenPageWithUrl(url, null, false);
                        }
                        return;
                    }

                    if (BindingContext is BaseViewModel)
                    {
                        (BindingContext as BaseViewModel).PageUrlChanged(url, true);
                    }
                }
            }         
        }

        /// <summary>
        /// Requires the template to hold lblPageHeader, AppsButton, btnMenu, btnBack, imgLogo,
        /// slHeaderContainer and slTopBar; each lookup is used without a null check.
        /// </summary>
        public void SetHeaderApperance()
        {
            // The header label is recoloured but kept hidden; the logo is shown only on the ERP
            // panel.
            Label lblHeader = FindTemplateElementByName<Label>("lblPageHeader");
            lblHeader.IsVisible = false;
            lblHeader.TextColor= Color.FromHex(App.UstBarYaziRengi);

            Button apps = FindTemplateElementByName<Button>("AppsButton");
            // Header text, the apps button and the menu and back buttons all take the same colour,
            // App.UstBarYaziRengi, parsed as a hex string.
            apps.TextColor = Color.FromHex(App.UstBarYaziRengi);

            FindTemplateElementByName<Button>("btnMenu").TextColor = Color.FromHex(App.UstBarYaziRengi);
            FindTemplateElementByName<Button>("btnBack").TextColor = Color.FromHex(App.UstBarYaziRengi);

            Image imgLogo = FindTemplateElementByName<Image>("imgLogo");
            imgLogo.IsVisible = App.PanelType == (byte)Business.Types.PanelTypes.ERP;
            // The logo URI is the base URL from GetBaseUrl(true) joined to App.LogoSource exactly
            // as written. A result that is not a valid absolute URI makes the Uri constructor
            // throw.
            if (!string.IsNullOrEmpty(App.LogoSource))
            {
                imgLogo.Source = ImageSource.FromUri(new Uri(Models.Util.GetBaseUrl(true) + App.LogoSource));
            }
            StackLayout headerContainer = FindTemplateElementByName<StackLayout>("slHeaderContainer");
            // Follows App.HeaderContainerVisible each time this runs, so that flag has to be set
            // before the call.
            headerContainer.IsVisible = App.HeaderContainerVisible;

            StackLayout topBar = FindTemplateElementByName<StackLayout>("slTopBar");
            bool changed = false;
            // The bar's brush is replaced only when a solid colour actually differs, or when the
            // bar is getting a gradient it does not hold yet (another panel's gradient included).
            // A gradient bar given a solid colour keeps its background.
            if (topBar.Background is SolidColorBrush && App.TopBarBackground is SolidColorBrush)
            {
                SolidColorBrush solidColorBrush = (topBar.Background as SolidColorBrush);
                SolidColorBrush solidColorBrushNew = (App.TopBarBackground as SolidColorBrush);
                // Xamarin.Forms reports Color.Default with components of -1. When the current
                // brush holds that colour, the comparison is skipped and a new solid colour is not
                // applied.
                if (solidColorBrush.Color.R != -1)
                {
                    // Compares all four channels, so a change in alpha alone still counts. For
                    // example, white at alpha 1 versus white at alpha 0.5 gets replaced.
                    if (solidColorBrush.Color.R != solidColorBrushNew.Color.R ||
                        solidColorBrush.Color.G != solidColorBrushNew.Color.G ||
                        solidColorBrush.Color.B != solidColorBrushNew.Color.B ||
                        solidColorBrush.Color.A != solidColorBrushNew.Color.A)
                    {
                        changed = true;
                    }
                }

            }
            // This is a reference comparison. A gradient brush held by App replaces the bar's
            // brush only when the bar holds a different brush object, even if the new one has the
            // same stops.
            if (App.TopBarBackground is LinearGradientBrush && topBar.Background != App.TopBarBackground)
            {
                changed = true;
            }
            if (changed == true)
            {
                topBar.Background = App.TopBarBackground;
            }

            // Undoes the hiding done in the constructor, whether or not the brush changed.
            topBar.IsVisible = true;

            (PopupViews["AppsPopOver"] as Views.AppsPopOverView).SetPanelButtons();

            // Only the ERP and Intranet panels drive the apps button; any other type leaves its
            // visibility as it was.
            if (App.PanelType == (byte)Business.Types.PanelTypes.ERP)
            {
                apps.IsVisible = App.IntranetVisible;
            }
            else if (App.PanelType == (byte)Business.Types.PanelTypes.Intranet)
            {
                apps.IsVisible = App.ERPVisible;
            }
        }

        /// <summary>
        /// Rebuilds the bar from scratch on every call: it clears the old children, then adds a
        /// divider line and a grid with one star-sized column per item in
        /// App.BottomTabBarMenuItems.
        /// </summary>
        public void SetBottomBarApperance()
        {
            StackLayout stackLayoutBottomBar = FindTemplateElementByName<StackLayout>("slBottomBar");
            if (stackLayoutBottomBar != null)
            {
                stackLayoutBottomBar.Children.Clear();
                // The bar shows only on non-modal pages that have at least one tab item. A
                // non-modal page with no items still gets the line and an empty grid, but stays
                // hidden.
                stackLayoutBottomBar.IsVisible = !IsModalPage && App.BottomTabBarMenuItems.Count > 0;

                if (!IsModalPage)
                {
                    var boxViewLine = new BoxView { HeightRequest = 1, BackgroundColor = Color.FromHex("#EEEEEE"), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Start };
                    stackLayoutBottomBar.Children.Add(boxViewLine);

                    Grid gridOuter = new Grid()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HeightRequest = 56,
                        ColumnSpacing = 1,
                        RowSpacing = 0,
                        BackgroundColor = Color.White
                    };
                    // With 3 items the grid gets three equal columns, each a third of the width,
                    // and dividers in columns 1 and 2.
                    for (int i = 0; i < App.BottomTabBarMenuItems.Count; i++)
                    {
                        gridOuter.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                        if (i > 0)
                        {
                            // Aligned to the start of columns after the first, so each divider
                            // sits on the left edge of its column and acts as the boundary with
                            // the previous tab.
                            var verticalDevider = new BoxView { Color = Color.FromHex("#DDDDDD"), WidthRequest = 1, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.FillAndExpand };
                            gridOuter.Children.Add(verticalDevider, i, 0);
                        }
                        Label label = new Label() { HeightRequest = 60, Style = Models.Util.GetStyle("lblMenuItemIkon"), VerticalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.Center };
                        // The icon text is copied once when the bar is built, so a later change to
                        // IconSource needs another call to this method.
                        label.Text = App.BottomTabBarMenuItems[i].IconSource;

                        label.BindingContext = App.BottomTabBarMenuItems[i];

                        // Unlike the text, the colour is bound to the item's IconColor through the
                        // binding context set just above, so it can change without a rebuild.
                        label.SetBinding(Label.TextColorProperty, "IconColor", BindingMode.Default);

                        // Selection is read only at build time. Moving the highlight to another
                        // tab means calling this method again.
                        if (App.BottomTabBarMenuItems[i].Selected)
                        {
                            label.BackgroundColor = Color.FromHex("#EEEEEE");
                        }

                        var tgr1 = new TapGestureRecognizer();
                        // The item's index is stored as text in ClassId and parsed back in
                        // tgr_Tapped; with 3 items the labels get "0", "1" and "2".
                        label.ClassId = i.ToString();
                        label.GestureRecognizers.Add(tgr1);
                        tgr1.Tapped += tgr_Tapped;
                        gridOuter.Children.Add(label, i, 0);
                    }
                    stackLayoutBottomBar.Children.Add(gridOuter);
                }
            }
        }

        void tgr_Tapped(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            // The index is looked up in App.BottomTabBarMenuItems when the tap happens, so the
            // list must not shrink between building the bar and a tap, or the lookup goes out of
            // range.
            int menuItemIndex = int.Parse(lbl.ClassId);
            var mainPage = Application.Current.MainPage as MainPage;
            mainPage.OpenPageWithMenuItem(App.BottomTabBarMenuItems[menuItemIndex]);
        }

        public void HideBackButton()
        {
            BackButtonVisible = false;
        }

        /// <summary>
        /// Shows the profile and apps buttons and keeps the right button hidden.
        /// </summary>
        public void ShowRightButton()
        {
            RightButtonVisible = false;
            ProfileButtonVisible = true;
            AppsButtonVisible = true;
        }

        /// <summary>
        /// Hides the right, profile and apps buttons together.
        /// </summary>
        public void HideRightButton()
        {
            RightButtonVisible = false;
            ProfileButtonVisible = false;
            AppsButtonVisible = false;
        }

        public void RefreshPage(bool ForceRefresh = false)
        {
            // Only a BaseViewModel binding context is refreshed, and DontRefreshPageOnResume wins
            // over ForceRefresh.
            if (BindingContext is BaseViewModel && !DontRefreshPageOnResume)
            {
                (BindingContext as BaseViewModel).RefreshPage(ForceRefresh);
            }
        }
        /// <summary>
        /// Unlike RefreshPage, this ignores DontRefreshPageOnResume.
        /// </summary>
        public void RefreshList()
        {
            if (BindingContext is BaseViewModel)
            {
                (BindingContext as BaseViewModel).RefreshList();
            }
        }

        /// <summary>
        /// Returns true in both branches, so the platform never runs its default back navigation. A
        /// page whose binding context is not a BaseViewModel ignores the back button entirely.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (BindingContext is BaseViewModel)
            {
                (BindingContext as BaseViewModel).NavigationBack();
                return true;
            }
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Searches every internal child of the page, which includes control-template content, and
        /// returns the first match found by name in each child's name scope.
        /// </summary>
        public T FindTemplateElementByName<T>(string name) where T : Element
        {
            foreach (Element child in ((IPageController)this).InternalChildren)
            {
                T returnVal = child.FindByName<T>(name);
                if (returnVal != null)
                    return returnVal;
            }
            // Returns null when no child holds an element with that name and type, so callers
            // either check the result or rely on the template having the element.
            return default(T);
        }
    }
}
