/*
 * Loads and renders server-described pages and menus for the mobile views, and handles the
 * navigation and form traffic that goes with them. Pages drive it through PageUrlChanged, which
 * either opens something outside the page, runs one of a few link commands, or sets RequestUrl and
 * calls Fill. Fill and the form and list submits send a request through RequestManager and pass
 * the response to RenderMobileResponseAsync. That method rebuilds the page with UIRenderingEngine,
 * refills the shared item, strategy and control dictionaries, starts list-filter requests, shows
 * alerts and follows redirects back into PageUrlChanged. NavigationStack keeps earlier URLs for
 * NavigationBack, and FillInProgress marks a load or submit in flight so that RefreshPage starts
 * no second one unless forced.
 */
using CYSANOR.PortableCore;
using static CYSANOR.PortableCore.Types;
using CYSANOR.PortableCore.Membership;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.PortableCore.UIObjectModelEntities;
using CYSANOR.UICorePortable.MVCViewModels;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using CYSANOR.UICorePortable.UIObjectModelItems.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DalroVo.Business;
using static DalroVo.Business.Types;
using DalroVo.CustomControls;
using DalroVo.Library;
using DalroVo.Library.MultiLanguage;
using DalroVo.Models;
using DalroVo.Services;
using DalroVo.UIMobileCore;
using DalroVo.UIMobileCore.UIObjectModelStrategies;
using DalroVo.Views;
using Plugin.FilePicker;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DalroVo.ViewModels
{
    /// <summary>
    /// Bound pages observe Title, IsBusy, GridViewIsBusy and CanGridViewRefresh through
    /// INotifyPropertyChanged; the virtual navigation, fill, submit and refresh members can be
    /// overridden by derived view models.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        string title = string.Empty;
        /// <summary>
        /// Starts true, so grid pull-to-refresh is allowed until something sets CanGridViewRefresh
        /// to false.
        /// </summary>
        bool canGridViewRefresh = true;

        /// <summary>
        /// URLs of earlier pages, most recent on top. PageUrlChanged pushes the current RequestUrl
        /// when it moves to a different URL, NavigationBack pops one, and certain redirect
        /// InitScript values clear or reseed it; FillAsync shows the back button while it is
        /// non-empty.
        /// </summary>
        public Stack<string> NavigationStack {get;set;}
        /// <summary>
        /// Control on this page that a child page writes a picked value into through the
        /// SetSelectedDataSourceItem link; only a TORSATRATextField target is written, and it is
        /// set back to null right after the write.
        /// </summary>
        public object ShowDataSourceDetailTarget { get; set; }

        public bool HasMobileScroll { get; set; }

        /// <summary>
        /// URL of the page currently shown; FillAsync requests it, and PageUrlChanged replaces it
        /// with the result of Util.ModifyUrl.
        /// </summary>
        public string RequestUrl { get; set; }
        /// <summary>
        /// View model of the page that opened this one; SetSelectedDataSourceItem writes into its
        /// ShowDataSourceDetailTarget, so it must be set before that link is used.
        /// </summary>
        public BaseViewModel ParentViewModel;
        /// <summary>
        /// Layout the object model is rendered into; its parent ScrollView, or a ScrollView as its
        /// first child, is the one scrolled to the top or back to a saved offset after each render.
        /// </summary>
        public Layout<View> MainContainer { get; set; }
        public BaseContentPage View { get; set; }
        public AbsoluteLayout LoadingIndicatorContainer { get; set; }
        public ActivityIndicator LoadingIndicator { get; set; }
        /// <summary>
        /// One entry per rendered form or list filter, found by Code when a form or list filter is
        /// submitted; emptied before each navigation and when a new object model is rendered with
        /// clearing requested.
        /// </summary>
        public List<FormDataModel> FormDataModelList { get; set; }

        /// <summary>
        /// Pending delayed refresh after a successful post of a form that has
        /// RefreshPageAfterPostTimeout; any earlier timer is stopped before a new one is stored,
        /// and RefreshPage stops it too.
        /// </summary>
        private Timer PageRefreshTimer;

        

        /// <summary>
        /// Per-page lookups keyed by code, all emptied together just before an object model is
        /// rendered. CheckVisibilityConditions reads values from FormStrategiesDict and toggles
        /// views in FormControlContainersDict; FormControlsDict is scanned for auto focus and
        /// post-submit clearing; GridViewsDict holds grids by container code for grid responses and
        /// collected inputs.
        /// </summary>
        public Dictionary<string, UIObjectModelItemBase> FormItemsDict;
        public Dictionary<string, UIObjectModelItemStrategyBase> FormStrategiesDict;
        public Dictionary<string, View> FormControlsDict;
        public Dictionary<string, View> FormControlContainersDict;
        public Dictionary<string, View> FormControlsCssDict;
        public Dictionary<string, View> FormFieldsDict;
        public Dictionary<string, GridViewModel> GridViewsDict;

        public Dictionary<string, View> VisibilityConditionMobileDict;

        /// <summary>
        /// Resolved from DependencyService on every read; when nothing is registered the null
        /// result falls back to a new MockDataStore, created afresh on each such read.
        /// </summary>
        public IDataStore<Item> DataStore => DependencyService.Get<IDataStore<Item>>() ?? new MockDataStore();

        /// <summary>
        /// Used as a re-entry guard by ExecuteGridViewRefreshCommand. This class sets it back to
        /// false only at the end of RenderMobileResponseAsync, when that render did not start
        /// list-filter requests.
        /// </summary>
        public bool GridViewIsBusy
        {
            get { return gridViewIsBusy; }
            set { SetProperty(ref gridViewIsBusy, value); }
        }

        bool isBusy = false;
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetProperty(ref isBusy, value); }
        }

        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        /// <summary>
        /// Returns false and raises nothing when the new value equals the stored one under the
        /// default comparer; otherwise stores it, runs onChanged and then raises PropertyChanged
        /// under the caller's property name, so onChanged already sees the new value.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "", Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The handler is copied to a local first so that a handler removed between the null check
        /// and the call cannot turn the call into a null dereference.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Every list, dictionary and the navigation stack are created here, so the rest of the
        /// class can clear and index them without null checks on a fresh instance.
        /// </summary>
        public BaseViewModel()
        {
            FormDataModelList = new List<FormDataModel>();
            FormFieldsDict = new Dictionary<string, View>();

            FormItemsDict = new Dictionary<string, UIObjectModelItemBase>();
            FormStrategiesDict = new Dictionary<string, UIObjectModelItemStrategyBase>();
            FormControlsDict = new Dictionary<string, View>();
            FormControlContainersDict = new Dictionary<string, View>();
            FormControlsCssDict = new Dictionary<string, View>();
            GridViewsDict = new Dictionary<string, GridViewModel>();
            NavigationStack = new Stack<string>();

            VisibilityConditionMobileDict = new Dictionary<string, View>();
        }


        /// <summary>
        /// The url carries latitude and longitude separated by '&amp;', parsed with the invariant
        /// culture so '.' is always the decimal point: "41.01&amp;28.97" gives latitude 41.01 and
        /// longitude 28.97, and any further pieces are ignored. The maps app opens in driving mode.
        /// </summary>
        public virtual async void OpenMaps(string url)
        {
            View.IsBusy = false;
            string[] coordinates = url.Split('&');
            var location = new Xamarin.Essentials.Location(Convert.ToDouble(coordinates[0], System.Globalization.CultureInfo.InvariantCulture), Convert.ToDouble(coordinates[1], System.Globalization.CultureInfo.InvariantCulture));
            var options = new MapLaunchOptions { NavigationMode = NavigationMode.Driving };
            await Xamarin.Essentials.Map.OpenAsync(location, options);
        }

        /// <summary>
        /// Single entry for every link the rendered page raises. It shows the busy indicator first,
        /// then branches on the URL's form: external http links, javascript-style commands, file
        /// downloads, and otherwise a page load of the new URL, where each branch takes care of
        /// clearing busy or leaves that to the render that follows.
        /// </summary>
        public virtual async void PageUrlChanged(string NewPageUrl, bool DoNotPushToNavigationStack = false)
        {
            View.IsBusy = true;

            // Anything starting with "http" opens outside the app, so RequestUrl, the navigation
            // stack and the page stay as they are.
            if (NewPageUrl.StartsWith("http"))
            {
                Device.OpenUri(new Uri(NewPageUrl));
                View.IsBusy = false;
            }
            else if (NewPageUrl.StartsWith("javascript:"))
            {
                NewPageUrl = NewPageUrl.Replace("javascript:", "");
                string methodPattern = "method";
                string parametersPattern = "parameters";
                // A link such as javascript:DeleteConfirm("url","message") yields the method name
                // and the raw text inside the outer parentheses. Arguments are split on the commas
                // outside quotes, and quotes are then stripped from each piece.
                var rx = new Regex(string.Format("^(?<{0}>\\w+)(\\((?<{1}>.*)\\))?$", methodPattern, parametersPattern), RegexOptions.Compiled | RegexOptions.Singleline);
                var m = rx.Match(NewPageUrl);
                if (m.Success)
                {
                    var methodName = m.Groups[methodPattern].Value;
                    // Example: the argument text "/x/del?id=5","Sure, delete?" splits only at the
                    // comma between the two quoted pieces, since after the comma inside "Sure,
                    // delete?" an odd number of quotes remains.
                    string[] parameters = Regex.Split(m.Groups[parametersPattern].Value, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
                    // Default prompt text; each delete command below replaces it when the link
                    // supplies its own message argument.
                    string confirmationMessage = ML.GetText("SilmeUyari", false);

                    // DeleteConfirm takes the request URL first and an optional message second. On
                    // Yes the response is rendered without clearing FormDataModelList, so a
                    // redirect in it navigates; on cancel only the busy indicator is cleared.
                    if (methodName.Trim()== "DeleteConfirm")
                    {
                        if (parameters.Length > 1)
                        {
                            confirmationMessage = parameters[1].Replace("\"","").Trim();
                        }

                        var strUrl = parameters[0].Replace("\"","").Trim();

                        if(await View.DisplayAlert("", confirmationMessage, ML.GetText("Evet", false), ML.GetText("Iptal", false)))
                        {
                            
                            var resp = await RequestManager.SendRequest<UIMobileRenderingResponse>(View, strUrl, new RequestEntityBase(), true, null, null, null, null, true, null);
                            await RenderMobileResponseAsync(resp, false);
                        }
                        else
                        {
                            View.IsBusy = false;
                        }
                    }
                    else if (methodName.Trim()== "DeleteGridItem")
                    {
                        // DeleteGridItem takes the URL, then the code of the list filter whose
                        // list is reloaded after a successful delete, then an optional message;
                        // here the message is the third argument.
                        if (parameters.Length > 2)
                        {
                            confirmationMessage = parameters[2].Replace("\"", "").Trim();
                        }

                        var strUrl = parameters[0].Replace("\"","").Trim();
                        var strListFilterCode = parameters[1].Replace("\"","").Trim();

                        if (await View.DisplayAlert("", confirmationMessage, ML.GetText("Evet", false), ML.GetText("Iptal", false)))
                        {
                            var res = await RequestManager.SendRequest<UIRenderingResponse>(View, strUrl, new RequestEntityBase(), true, null, null, null, null, true, null);
                            // A success shows a short message and resubmits the list filter, so
                            // the grid reloads without a page load; an error is shown as an alert
                            // only when it has text.
                            if (res.AlertMessage.Type == AlertMessage.EnmAlertMessageTypes.Success)
                            {
                                DependencyService.Get<ISuccessMessageService>().ShortMessage(res.AlertMessage.Message);
                                ListFilterFormSubmit(strListFilterCode, false);
                            }
                            else if (res.AlertMessage.Type == AlertMessage.EnmAlertMessageTypes.Error && !string.IsNullOrEmpty(res.AlertMessage.Message))
                            {
                                await View.DisplayAlert("", res.AlertMessage.Message, "Ok");
                                View.IsBusy = false;
                            }
                        }
                        else
                        {
                            View.IsBusy = false;
                        }
                    }
                    else if (methodName.Trim() == "DeleteDetailItem")
                    {
                        // DeleteDetailItem hands off to the method of the same name, which deals
                        // with a server-side confirmation and leaves the page once the delete
                        // succeeds.
                        if (parameters.Length > 1)
                        {
                            confirmationMessage = parameters[1].Replace("\"", "").Trim();
                        }

                        var strUrl = parameters[0].Replace("\"", "").Trim();

                        if (await View.DisplayAlert("", confirmationMessage, ML.GetText("Evet", false), ML.GetText("Iptal", false)))
                        {
                            DeleteDetailItem(strUrl);
                        }
                        else
                        {
                            View.IsBusy = false;
                        }
                    }
                    else if (methodName.Trim() == "SetSelectedDataSourceItem")
                    {
                        // The first argument is read but only the second is written into the
                        // opener's text field; the modal holding this page is then popped and the
                        // target cleared, so a later pick cannot write into the same field.
                        var txt = parameters[0].Replace("\"", "").Trim();
                        var val = parameters[1].Replace("\"", "").Trim();

                        if (ParentViewModel.ShowDataSourceDetailTarget != null)
                        {
                            if(ParentViewModel.ShowDataSourceDetailTarget is DalroVo.CustomControls.TORSATRATextField)
                            {
                                (ParentViewModel.ShowDataSourceDetailTarget as DalroVo.CustomControls.TORSATRATextField).Text = val;
                                 await View.Navigation.PopModalAsync();
                                ParentViewModel.ShowDataSourceDetailTarget = null;
                            }
                        }
                    }
                }
            }
            else if(NewPageUrl.StartsWith("/complex-types/file-upload/download"))
            {
                DownloadFile(View, NewPageUrl);
            }
            else
            {
                // Example: going from "/a" to "/b" pushes "/a". Nothing is pushed for "refresh",
                // for the URL already shown, or when the caller passes DoNotPushToNavigationStack,
                // which NavigationBack does so that the URL it popped is not pushed again.
                if (NewPageUrl != "refresh" && NewPageUrl != RequestUrl)
                {
                    if(!DoNotPushToNavigationStack)
                        NavigationStack.Push(RequestUrl);
                }

                // Emptied before the new page renders so that submits cannot find forms of the
                // page being left.
                if (FormDataModelList != null)
                {
                    FormDataModelList.Clear();
                }

                RequestUrl = Util.ModifyUrl(RequestUrl, NewPageUrl);

                // On a refresh the current scroll offset is saved; MainPageScrollToTop restores it
                // once after the render instead of jumping to the top.
                if (NewPageUrl == "refresh" && MainContainer.Parent is ScrollView)
                {
                    PreserveScrollPosition = true;
                    ScrollPositionY = (MainContainer.Parent as ScrollView).ScrollY;
                }

                // Fill returns before the request finishes; the page is rebuilt when
                // RenderMobileResponseAsync runs.
                Fill();
            }
        }

        /// <summary>
        /// Sends the delete and acts on the alert type. Success shows a short message and then
        /// closes the modal, asking the page behind it to refresh its list, or goes back one page.
        /// An error shows its text if any and clears busy. A confirmation asks the user and, on
        /// Yes, calls itself again with Confirmed=1 added.
        /// </summary>
        async void DeleteDetailItem(string strUrl)
        {
            var res = await RequestManager.SendRequest<UIRenderingResponse>(View, strUrl, new RequestEntityBase(), true, null, null, null, null, true, null);
            if (res.AlertMessage.Type == AlertMessage.EnmAlertMessageTypes.Success)
            {
                DependencyService.Get<ISuccessMessageService>().ShortMessage(res.AlertMessage.Message);
                if(View.IsModalPage)
                {
                    CloseModal(false, false, true);
                }
                else
                {
                    NavigationBack();
                }
            }
            else if (res.AlertMessage.IsSet && res.AlertMessage.Type == AlertMessage.EnmAlertMessageTypes.Error)
            {
                if(!string.IsNullOrEmpty(res.AlertMessage.Message))
                {
                    await View.DisplayAlert("", res.AlertMessage.Message, "Ok");
                }
                View.IsBusy = false;
            }
            else if (res.AlertMessage.IsSet && res.AlertMessage.Type == AlertMessage.EnmAlertMessageTypes.Confirm)
            {
                if (await View.DisplayAlert("", res.AlertMessage.Message, ML.GetText("Evet", false), ML.GetText("Iptal", false)))
                {
                    // Example: "/d/del?id=3" becomes "/d/del?id=3&Confirmed=1" and "/d/del"
                    // becomes "/d/del?Confirmed=1". The repeated call is not awaited.
                    strUrl = strUrl + ((strUrl ?? "").Contains("?") ? "&" : "?") + "Confirmed=1";

                    DeleteDetailItem(strUrl);
                }
            }
        }

        /// <summary>
        /// Sets FillInProgress before the request, so RefreshPage ignores non-forced refreshes
        /// until the render resets it; the load itself runs without being awaited.
        /// </summary>
        public virtual void Fill()
        {
            FillInProgress = true;
            FillInner();
        }

        /// <summary>
        /// async void, so callers cannot await the load or observe its exceptions; FillInProgress
        /// is the only sign of completion.
        /// </summary>
        async void FillInner()
        {
            await FillAsync();
        }

        /// <summary>
        /// Does nothing on pages without a SlideMenu; otherwise shows or hides it depending on
        /// IsShown.
        /// </summary>
        public void ToggleFilter()
        {
            if(View.SlideMenu != null)
            {
                if (!View.SlideMenu.IsShown)
                {
                    View.ShowMenu();
                }
                else
                {
                    View.HideMenu();
                }
            }
        }

        /// <summary>
        /// Sends no request when RequestUrl is empty or starts with "/anasayfa-mobil", so such
        /// pages are not loaded here and the current content stays.
        /// </summary>
        private async Task FillAsync()
        {
            var reqClass = new RequestEntityBase();
            if (!string.IsNullOrEmpty(RequestUrl) && RequestUrl != "/anasayfa-mobil" && !RequestUrl.StartsWith("/anasayfa-mobil"))
            {
                var resp = await RequestManager.SendRequest<UIMobileRenderingResponse>(View, RequestUrl, reqClass, true, null, null, null, null, true, null);
                // Busy is set again after the request returns so the indicator stays on during
                // rendering; RenderMobileResponseAsync clears it at the end.
                View.IsBusy = true;
                await RenderMobileResponseAsync(resp, false);

                // The back button appears once there is a URL to return to; nothing here hides it
                // when the stack is empty.
                if(NavigationStack.Count > 0)
                {
                    View.ShowBackButton();
                }
            }
        }

        /// <summary>
        /// Fire-and-forget wrapper so event handlers can start the menu load without awaiting it.
        /// </summary>
        public async void FillMainMenu(MainPage mainPage, bool OpenFirstPage = false)
        {
            await FillMainMenuAsync(mainPage, OpenFirstPage);
        }

        /// <summary>
        /// Requests "mobile-menu", applies its colours and logo to App and the side menu page,
        /// rebuilds the side and bottom menu items, and may open a first page. With a null mainPage
        /// the request is still sent but nothing is applied.
        /// </summary>
        private async Task FillMainMenuAsync(MainPage mainPage, bool OpenFirstPage = false)
        {
            var reqClass = new RequestEntityBase();
            MasterLayoutViewModelBase menuResp = await RequestManager.SendRequest< MasterLayoutViewModelBase>(View, "mobile-menu", reqClass, false, null, null, null, null, true, null);

            if (mainPage != null)
            {
                MenuListView menu = mainPage.menuPage.Menu;
                MenuListData menuItems = menu.ItemList;
                menuItems.Clear();

                // Theme values go back to their defaults on each load, so a response that omits a
                // colour does not keep one from an earlier response.
                App.HeaderContainerVisible = true;
                App.TopBarBackground = new SolidColorBrush(Color.FromHex("#FFFFFF"));
                App.UstBarYaziRengi = "#535353";
                App.SolMenuArkaPlanRengi = "#FFFFFF";
                mainPage.menuPage.SetBackgroundColor(App.SolMenuArkaPlanRengi);

                if (menuResp.MasterLayoutModel != null)
                {
                    // A colour from the response is taken only when it is non-empty and contains
                    // '#'; otherwise the default set above stays.
                    if (!string.IsNullOrEmpty(menuResp.MasterLayoutModel.SolMenuArkaPlanRengi) && menuResp.MasterLayoutModel.SolMenuArkaPlanRengi.Contains("#"))
                    {
                        App.SolMenuArkaPlanRengi = menuResp.MasterLayoutModel.SolMenuArkaPlanRengi;
                        mainPage.menuPage.SetBackgroundColor(menuResp.MasterLayoutModel.SolMenuArkaPlanRengi);
                    }

                    if (!string.IsNullOrEmpty(menuResp.MasterLayoutModel.UstBarArkaPlanBaslangicRengi) && menuResp.MasterLayoutModel.UstBarArkaPlanBaslangicRengi.Contains("#") && !string.IsNullOrEmpty(menuResp.MasterLayoutModel.UstBarArkaPlanBitisRengi) && menuResp.MasterLayoutModel.UstBarArkaPlanBitisRengi.Contains("#"))
                    {
                        // Both colours must pass the same '#' check or the solid white background
                        // stays. The gradient runs left to right, with the start colour solid over
                        // the first tenth and blending into the end colour by the right edge.
                        LinearGradientBrush gradientBrush = new LinearGradientBrush
                        {
                            EndPoint = new Point(1, 0)
                        };

                        gradientBrush.GradientStops = new GradientStopCollection();
                        gradientBrush.GradientStops.Add(new GradientStop { Color = Color.FromHex(menuResp.MasterLayoutModel.UstBarArkaPlanBaslangicRengi), Offset = 0.1f });
                        gradientBrush.GradientStops.Add(new GradientStop { Color = Color.FromHex(menuResp.MasterLayoutModel.UstBarArkaPlanBitisRengi), Offset = 1.0f });
                        App.TopBarBackground = gradientBrush;
                    }

                    if(!string.IsNullOrEmpty(menuResp.MasterLayoutModel.LogoSource))
                    {
                        App.LogoSource = menuResp.MasterLayoutModel.LogoSource;
                        mainPage.menuPage.SetImageSource(App.LogoSource);
                    }


                    // Logo height is 55 for the Panel panel type and 40 for every other type.
                    mainPage.menuPage.SetImageHeight(App.PanelType == (byte)PanelTypes.Panel ? 55 : 40);

                    if (!string.IsNullOrEmpty(menuResp.MasterLayoutModel.UstBarYaziRengi) && menuResp.MasterLayoutModel.UstBarYaziRengi.Contains("#"))
                    {
                        App.UstBarYaziRengi = menuResp.MasterLayoutModel.UstBarYaziRengi;
                    }
                    // These flags are copied whenever MasterLayoutModel is present, without any
                    // '#'-style check.
                    App.IntranetVisible = menuResp.MasterLayoutModel.IntranetVisible;
                    App.ERPVisible = menuResp.MasterLayoutModel.ERPVisible;
                }

                // The bars of the page in view take the theme; once a page has been opened from
                // the menu, that is no longer this home page.
                BaseContentPage shown = (mainPage.Detail as NavigationPage)?.CurrentPage as BaseContentPage ?? View;
                shown.SetHeaderApperance();

                // The side menu list is rebuilt and rendered; GenerateMenuItems clears its target
                // first, so repeated loads do not duplicate items.
                GenerateMenuItems(menuResp.MainMenuItemList, menuItems);
                menu.RenderMenuItems();
                

                GenerateMenuItems(menuResp.BottomTabBarMenuItemList, App.BottomTabBarMenuItems);

                

                // The bottom bar appearance is applied after App.BottomTabBarMenuItems has been
                // refilled above.
                shown.SetBottomBarApperance();

                // For Panel, the item flagged as intranet home page opens if there is one,
                // whatever OpenFirstPage says; for other panel types the first menu item opens
                // only when requested and the list is non-empty.
                if (App.PanelType == (byte)PanelTypes.Panel)
                {
                    var intranetHomePage = menuItems.FirstOrDefault(o => o.IsIntranetHomePage);
                    if(intranetHomePage != null)
                    {
                        mainPage.OpenPageWithMenuItem(intranetHomePage);
                    }
                }
                else if(OpenFirstPage && menuItems.Count > 0)
                {
                    mainPage.OpenPageWithMenuItem(menuItems[0]);
                }
            }
        }

        /// <summary>
        /// Converts server menu entries into MenuItem objects in the given list, after clearing it.
        /// Order follows the server list, minus the skipped main-menu entries.
        /// </summary>
        void GenerateMenuItems(List<CYSANOR.UICorePortable.MVCViewModels.MainMenuItem> MenuItemList, MenuListData menuItems)
        {
            menuItems.Clear();
            for (int i = 0; i < MenuItemList.Count; i++)
            {
                // Entries whose code ends with "-ana-menu" produce no MenuItem; a null code counts
                // as empty and is kept.
                bool isMainMenu = (MenuItemList[i].Code ?? "").EndsWith("-ana-menu");

                var mItm = new UIOMIHyperLinkButton();
                mItm.ItemType = EnmObjectModelItemTypes.HyperLinkButton.ToString();

                // IconCss is '|'-separated: "fa-home|text-red" gives icon "fa-home" and inner
                // class "text-red h-50 mt-20 ml-40 mr-40"; without a second part the inner class
                // keeps only the fixed suffix.
                var iconParams = MenuItemList[i].IconCss.Split('|');
                var title = MenuItemList[i].Title;
                var code = MenuItemList[i].Code;
                var link = MenuItemList[i].Link;
                bool mobileOpenInWebView = MenuItemList[i].MobileOpenInWebView;

                mItm.IconCssClass = iconParams[0];
                mItm.CssClassInner = (iconParams.Length > 1 ? iconParams[1] : "") + " h-50 mt-20 ml-40 mr-40";
                mItm.ActionController = link;
                mItm.DefaultText = title;

                if (!isMainMenu)
                {
                    MenuItem mi = new MenuItem { Title = title, Code = code, IconSource = iconParams[0] };
                    // Entries flagged MobileOpenInWebView open a WebViewPage, all others a
                    // Dashboard.
                    if (mobileOpenInWebView)
                    {
                        mi.TargetType = typeof(WebViewPage);
                    }
                    else
                    {
                        mi.TargetType = typeof(Dashboard);
                    }

                    // The link is passed to the target page except when it is "/", unless the
                    // panel type is MobilePod, which always passes it.
                    if (link != "/" || App.PanelType == (byte)PanelTypes.MobilePod)
                    {
                        mi.TargetTypeParam = new object[] { link };
                    }

                    // Only for Panel is an entry marked as intranet home page, and only when its
                    // link is exactly "/intranet"; FillMainMenuAsync opens that entry.
                    if (App.PanelType == (byte)PanelTypes.Panel)
                    {
                        mi.IsIntranetHomePage = (link == "/intranet");
                    }

                    // Icon colour defaults to black; the first icon class starting with "text-"
                    // replaces it with the TextColor of the style Util.GetStyle finds for that
                    // class, if any.
                    mi.IconColor = Color.FromHex("#000000");

                    if (iconParams.Length > 0)
                    {
                        if(iconParams.Any(o => o.StartsWith("text-")))
                        {
                            Style colorStyle = Util.GetStyle(iconParams.FirstOrDefault(o => o.StartsWith("text-")));
                            if(colorStyle != null)
                            {
                                mi.IconColor = Util.GetColorFromStyle(colorStyle, "TextColor");
                            }
                        }
                    }

                    menuItems.Add(mi);
                }
            }
        }

        /// <summary>
        /// The download is requested through View, not through cp, which only hosts the web view.
        /// On OK, StatusMessage holds the file URL, optionally followed by '|' and a file type:
        /// "files/a.pdf|pdf" gives URL "files/a.pdf" and type "pdf". It opens as an internal file,
        /// so no base URL is added.
        /// </summary>
        public async void DownloadFile(ContentPage cp, string FileUrl)
        {
            ResponseEntityBase resp = await RequestManager.DownloadFile(View, FileUrl);
            if (resp.Status == EnmResponseStatus.OK)
            {
                var fileUrl = resp.StatusMessage;
                string fileType = "";
                if(resp.StatusMessage.Contains("|"))
                {
                    fileUrl = resp.StatusMessage.Split('|')[0];
                    fileType = resp.StatusMessage.Split('|')[1];
                }
                OpenBrowser(cp, fileUrl, true, fileType);
            }
        }

        /// <summary>
        /// Opens FileUrl in a new WebViewPage, pushed modally or on the navigation stack of cp.
        /// Non-internal URLs are first prefixed with Util.GetBaseUrl(true).
        /// </summary>
        public async void OpenBrowser(ContentPage cp, string FileUrl, bool IsInternalFile = false, string FileType = null, bool IsMobileRequest = true, bool IsMobileWebViewRequest = false, string HeaderTitle = "", bool IsModal = true, bool IsOpenedFromNavigation = false, BaseViewModel ParentViewModel = null)
        {
            WebViewPage p = new WebViewPage();
            var baseUrl = Util.GetBaseUrl(true);

            if (!IsInternalFile)
            {
                FileUrl = baseUrl + FileUrl;
            }

            p.HeaderTitle = HeaderTitle;
            p.IsModal = IsModal;
            p.IsModalPage = IsModal;
            p.Init();
            p.OpenUrl(FileUrl, IsInternalFile, FileType, IsMobileRequest, IsMobileWebViewRequest, IsOpenedFromNavigation, IsModal);
            // The web page binds to this same view model, so the ParentViewModel assignment below
            // sets this instance's field, not a separate model's.
            p.BindingContext = this;

            if(ParentViewModel != null)
            {
                (p.BindingContext as BaseViewModel).ParentViewModel = ParentViewModel;
            }

            if (IsModal)
            {
                await cp.Navigation.PushModalAsync(p);
            }
            else
            {
                await cp.Navigation.PushAsync(p);
            }
        }

        /// <summary>
        /// Submits the UIOMIFormEditMode that contains uiff. The fields' values are gathered from
        /// its FormDataModel, optionally with grid rows packed into a hidden field, and sent to the
        /// form's action URL, or to the button's own ActionController when it has one. Busy and
        /// FillInProgress are set before the form is looked up.
        /// </summary>
        public virtual void FormSubmit(UIOMIFormField uiff, string FillListAfterFormSubmitListFilterCode = null, bool ClearAfterSubmit = false, List<IBMSClearableControl> ClearControlList = null, Stream StreamContent = null, UIOMIFormFieldStrategy ffsOverrideValue = null)
        {
            if (uiff == null)
            {
                return;
            }

            FillInProgress = true;
            View.IsBusy = true;

            // Walks up the Parent chain; only controls inside a UIOMIFormEditMode are submitted.
            var formEditMode = GetContainerForm(uiff) as UIOMIFormEditMode;
            if (formEditMode != null)
            {
                var formCollection = new List<KeyValuePair<string, string>>();
                var frmData = FormDataModelList.FirstOrDefault(o => o.Code == formEditMode.Code);
                if (frmData != null)
                {
                    // CollectInputsSource names a grid in GridViewsDict and CollectInputsTarget a
                    // hidden field of this form; both must be non-empty, and the source must be a
                    // key of GridViewsDict, or the indexer throws.
                    var ciSrc = UIObjectModelHelper.GetItemSpecificJSONValue<string>("CollectInputsSource", formEditMode.ItemSpecificParamsJSON) ?? "";
                    if(!string.IsNullOrEmpty(ciSrc))
                    {
                        var ciTarget = UIObjectModelHelper.GetItemSpecificJSONValue<string>("CollectInputsTarget", formEditMode.ItemSpecificParamsJSON) ?? "";
                        if (!string.IsNullOrEmpty(ciTarget))
                        {
                            var gv = GridViewsDict[ciSrc];
                            if(gv != null)
                            {
                                Dictionary<string, object> gridNestedDictionary = new Dictionary<string, object>();
                                List<Dictionary<string, string>> itemList = new List<Dictionary<string, string>>();
                                // Each grid row becomes one dictionary of its form-field cells by
                                // code (first occurrence of a code wins) plus "ID" from the first
                                // cell with a non-empty ID. Example: a row with Qty cell "2" and
                                // ID "7" gives {"Qty":"2","ID":"7"}, and the hidden field receives
                                // {"ItemList":[{"Qty":"2","ID":"7"}]}.
                                for (int rIndex = 0; rIndex < gv.ItemList.Count; rIndex++)
                                {
                                    Dictionary<string, string> rItem = new Dictionary<string, string>();
                                    for (int cIndex = 0; cIndex < gv.ItemList[rIndex].ItemRowList.Count; cIndex++)
                                    {
                                        if(gv.ItemList[rIndex].ItemRowList[cIndex].IsFormField)
                                        {
                                            var key = gv.ItemList[rIndex].ItemRowList[cIndex].Code;
                                            if(!rItem.ContainsKey(key))
                                            {
                                                rItem.Add(key, gv.ItemList[rIndex].ItemRowList[cIndex].GetValueAsString());
                                            }
                                        }
                                        if(!string.IsNullOrEmpty(gv.ItemList[rIndex].ItemRowList[cIndex].ID))
                                        {
                                            var key = "ID";
                                            if (!rItem.ContainsKey(key))
                                            {
                                                rItem.Add(key, gv.ItemList[rIndex].ItemRowList[cIndex].ID);
                                            }
                                        }
                                    }

                                    itemList.Add(rItem);
                                }
                                gridNestedDictionary.Add("ItemList", itemList);
                                // The JSON is written only when the target is a
                                // UIOMIHiddenFieldStrategy; any other kind of item is left
                                // untouched.
                                var hiddenTargetFF = frmData.ItemList.Where(o => o.ItemCode == ciTarget).FirstOrDefault();
                                if (hiddenTargetFF is UIOMIHiddenFieldStrategy)
                                {
                                    (hiddenTargetFF as UIOMIHiddenFieldStrategy).SetValue(JsonConvert.SerializeObject(gridNestedDictionary));
                                }
                            }
                        }
                    }

                    // Runs from the last item to the first; an item is skipped once the collection
                    // already holds its key, so entries added by items nearer the end are in place
                    // first. An item whose ItemCode matches ffsOverrideValue is replaced by that
                    // override for this submit.
                    for (int i = (frmData.ItemList.Count - 1); i >= 0; i--)
                    {
                        var m = frmData.ItemList[i];
                        if (ffsOverrideValue != null && (m.ItemCode == ffsOverrideValue.ItemCode))
                        {
                            m = ffsOverrideValue;
                        }

                        var ffCode = m.CheckFormItemCode(frmData.ItemList[i].ItemCode, frmData.ItemList[i].DataType);
                        if (formCollection.Where(o => o.Key == ffCode).Count() == 0)
                        {
                            m.SetFormCollection(formCollection);
                        }
                    }
                }

                // The form's ResponseType is always sent after the field values, under
                // hfResponseType.
                formCollection.Add(new KeyValuePair<string, string>("hfResponseType", formEditMode.ResponseType));
                
                // An attached stream goes in the same collection as a base64 string under the
                // StreamContent key.
                if (StreamContent != null)
                {
                    formCollection.Add(new KeyValuePair<string, string>("StreamContent", StreamContent.ConvertToBase64String()));
                }

                string submitUrl = formEditMode.ActionController;
                if(uiff is UIOMISubmitButton && !string.IsNullOrEmpty((uiff as UIOMISubmitButton).ActionController))
                {
                    submitUrl = (uiff as UIOMISubmitButton).ActionController;
                }
                FormSubmit(submitUrl, formCollection, FillListAfterFormSubmitListFilterCode, ClearAfterSubmit, ClearControlList, formEditMode);
            }
        }
        /// <summary>
        /// Resubmits only the first list filter in FormDataModelList; pages without one are left
        /// unchanged.
        /// </summary>
        public virtual void RefreshList()
        {
            if (FormDataModelList != null)
            {
                var listFilter = FormDataModelList.FirstOrDefault(o => o.ItemType == EnmObjectModelItemTypes.D_ListFilter.ToString());
                if (listFilter != null)
                {
                    ListFilterFormSubmit(listFilter.Code, false);
                }
            }
        }

        /// <summary>
        /// Collects every item of the named list filter into a form collection, in list order, and
        /// posts it to the filter's action URL. An unknown code sends nothing but leaves busy and
        /// FillInProgress set.
        /// </summary>
        public virtual void ListFilterFormSubmit(string ListFilterCode, bool IsPullToRefresh = false)
        {
            FillInProgress = true;
            View.IsBusy = true;

            List<KeyValuePair<string, string>> formCollection = new List<KeyValuePair<string, string>>();
            var frmData = FormDataModelList.FirstOrDefault(o => o.Code == ListFilterCode);
            if (frmData != null)
            {
                for (int i = 0; i < frmData.ItemList.Count; i++)
                {
                    frmData.ItemList[i].SetFormCollection(formCollection);
                }
                // A pull-to-refresh posts without the loading indicator, since the refresh control
                // already shows progress.
                FormSubmit(frmData.ListFilter.ActionController, formCollection, null, false, null, null, !IsPullToRefresh);
            }
        }

        /// <summary>
        /// Fire-and-forget entry for a prepared form collection; the result is handled entirely by
        /// FormSubmitAsync.
        /// </summary>
        public async void FormSubmit(string SubmitUrl, List<KeyValuePair<string, string>> formCollection, string FillListAfterFormSubmitListFilterCode = null, bool ClearAfterSubmit = false, List<IBMSClearableControl> ClearControlList = null, UIOMIFormEditMode FormEditMode = null, bool ShowLoadingIndicator = true)
        {
            await FormSubmitAsync(SubmitUrl, formCollection, FillListAfterFormSubmitListFilterCode, ClearAfterSubmit, ClearControlList, FormEditMode, ShowLoadingIndicator);
        }

        /// <summary>
        /// Posts a form collection to a URL and renders the reply as a grid response instead of a
        /// full page.
        /// </summary>
        async void ListFilterFormSubmit(string SubmitUrl, List<KeyValuePair<string, string>> formCollection, bool IsPullToRefresh = false)
        {
            await ListFilterFormSubmitAsync(SubmitUrl, formCollection, IsPullToRefresh);
        }

        /// <summary>
        /// The loading indicator and busy state follow IsPullToRefresh, off for a pull-to-refresh
        /// and on otherwise.
        /// </summary>
        async Task ListFilterFormSubmitAsync(string SubmitUrl, List<KeyValuePair<string, string>> formCollection, bool IsPullToRefresh = false)
        {
            var resp = await RequestManager.SendRequest<UIOMIGridViewResponse>(View, SubmitUrl, new RequestEntityBase(), false, formCollection, null, null, null, !IsPullToRefresh, null);
            View.IsBusy = !IsPullToRefresh;
            await RenderGridViewResponseAsync(resp);
        }

        /// <summary>
        /// Posts the collection and acts on the reply. Handled custom result codes short-circuit
        /// after their message. A confirmation asks the user and may repost with a Confirmed value.
        /// Anything else renders the reply, then clears controls, reloads a list and starts a
        /// delayed refresh as requested.
        /// </summary>
        async Task FormSubmitAsync(string SubmitUrl, List<KeyValuePair<string, string>> formCollection, string FillListAfterFormSubmitListFilterCode = null, bool ClearAfterSubmit = false, List<IBMSClearableControl> ClearControlList = null, UIOMIFormEditMode FormEditMode = null, bool ShowLoadingIndicator = true)
        {
            // The keyboard is hidden before posting so it does not stay over the loading indicator
            // or the rendered reply.
            HideKeyboard();

            var resp = await RequestManager.SendRequest<UIMobileRenderingResponse>(View, SubmitUrl, new RequestEntityBase(), false, formCollection, null, null, null, ShowLoadingIndicator, null);

            View.IsBusy = ShowLoadingIndicator;

            // Clearing is allowed only for an OK status with no alert, an unset alert or a success
            // alert, so a failed post keeps what the user typed.
            bool clearAfterSubmitValid = resp.Status == EnmResponseStatus.OK && (resp.AlertMessage == null || !resp.AlertMessage.IsSet || resp.AlertMessage.Type == AlertMessage.EnmAlertMessageTypes.Success);
            ClearAfterSubmit = clearAfterSubmitValid && ClearAfterSubmit;

            // Four codes are handled here: OpenModal, CloseModal, RefreshPage and RawPrint. For
            // these the reply is not rendered; any other code falls through to normal handling.
            if (!string.IsNullOrEmpty(resp.CustomResultCode))
            {
                bool customResultCodeConsumed = false;
                if (resp.CustomResultCode == "OpenModal")
                {
                    // CustomResultParam is a JSON object whose "ModalUrl" value is passed to
                    // EvaluateLink with the "Modal" target.
                    Dictionary<string, object> openModalParam = JsonConvert.DeserializeObject<Dictionary<string, object>>(resp.CustomResultParam);

                    UIObjectModelHelper.EvaluateLink(openModalParam["ModalUrl"].ToString(), this, "Modal");
                    customResultCodeConsumed = true;
                }
                else if (resp.CustomResultCode == "CloseModal")
                {
                    // "RefreshParent" must be a JSON boolean: Json.NET deserialises it as a boxed
                    // bool, and any other JSON type makes the cast throw.
                    Dictionary<string, object> closeModalParam = JsonConvert.DeserializeObject<Dictionary<string, object>>(resp.CustomResultParam);
                    CloseModal((bool)closeModalParam["RefreshParent"], true, false);
                    customResultCodeConsumed = true;
                }
                else if (resp.CustomResultCode == "RefreshPage")
                {
                    RefreshPage(true);
                    customResultCodeConsumed = true;
                }
                else if (resp.CustomResultCode == "RawPrint")
                {
                    View.IsBusy = true;
                    // Busy is set on before handing the print data to BluetoothPrinterManager.
                    BluetoothPrinterManager.RawPrint(resp.CustomResultParam, View);
                    customResultCodeConsumed = true;
                }

                // After a handled code only the alert is shown, as a short message for success or
                // a dialog otherwise, with "<br/>" turned into line breaks; failures while showing
                // it are swallowed, and the method returns without rendering.
                if (customResultCodeConsumed)
                {
                    if (resp.AlertMessage != null && resp.AlertMessage.IsSet)
                    {
                        var okMessage = (resp.AlertMessage.Message ?? "").Replace("<br/>", "\n");
                        if (resp.AlertMessage.Type == AlertMessage.EnmAlertMessageTypes.Success)
                        {
                            try
                            {
                                DependencyService.Get<ISuccessMessageService>().ShortMessage(okMessage);
                            }
                            catch (Exception ex)
                            { }
                        }
                        else
                        {
                            try
                            {
                                await View.DisplayAlert("", okMessage, "Ok");
                            }
                            catch (Exception ex)
                            { }
                        }
                    }

                    return;
                }
            }

            // The grid refresh starts before the alert type is checked, so the grids are reloaded
            // even when a confirmation follows.
            if (resp.RefreshPageGrid)
            {
                GridViewRefresh();
            }

            // For a confirmation the server may rename both buttons and choose the values sent
            // back; busy is cleared while the dialog is open.
            if (resp.AlertMessage.Type == AlertMessage.EnmAlertMessageTypes.Confirm)
            {
                View.IsBusy = false;
                var confirmMessage = (resp.AlertMessage.Message ?? "").Replace("<br/>", "\n");

                string yesButtonText = ML.GetText("Evet", false);
                string noButtonText = ML.GetText("Iptal", false);

                if(!string.IsNullOrEmpty(resp.AlertMessage.ConfirmButtonText))
                {
                    yesButtonText = resp.AlertMessage.ConfirmButtonText;
                }

                if(!string.IsNullOrEmpty(resp.AlertMessage.RefuseButtonText))
                {
                    noButtonText = resp.AlertMessage.RefuseButtonText;
                }
                
                    
                if(await View.DisplayAlert("", confirmMessage, yesButtonText, noButtonText))
                {
                    // Yes reposts with Confirmed and the server's ConfirmActionValue, or 1 when it
                    // is empty: "/save?id=4" becomes "/save?id=4&Confirmed=1". The repost runs the
                    // whole flow again, so a further confirmation adds another parameter.
                    var confirmActionValue = "1";
                    if (!string.IsNullOrEmpty(resp.AlertMessage.ConfirmActionValue))
                    {
                        confirmActionValue = resp.AlertMessage.ConfirmActionValue;
                    }

                    SubmitUrl = SubmitUrl + ((SubmitUrl ?? "").Contains("?") ? "&" : "?") + "Confirmed=" + confirmActionValue;

                    await FormSubmitAsync(SubmitUrl, formCollection, FillListAfterFormSubmitListFilterCode, ClearAfterSubmit, ClearControlList, FormEditMode, ShowLoadingIndicator);

                }
                else
                {
                    // No reposts only when RefuseActionValue is set to something other than "0": a
                    // value of "2" sends Confirmed=2, while an empty value or "0" sends nothing.
                    var refuseActionValue = "0";
                    if (!string.IsNullOrEmpty(resp.AlertMessage.RefuseActionValue))
                    {
                        refuseActionValue = resp.AlertMessage.RefuseActionValue;
                    }
                    if (refuseActionValue != "0")
                    {
                        SubmitUrl = SubmitUrl + ((SubmitUrl ?? "").Contains("?") ? "&" : "?") + "Confirmed=" + refuseActionValue;
                        await FormSubmitAsync(SubmitUrl, formCollection, FillListAfterFormSubmitListFilterCode, ClearAfterSubmit, ClearControlList, FormEditMode, ShowLoadingIndicator);
                    }
                }
            }
            else
            {
                // An InitScript mentioning StartLocationTimer starts the main page's location
                // timer, but only with a signed-in user and a MainPage as the app's main page.
                if (!string.IsNullOrEmpty(resp.InitScript) && (resp.InitScript ?? "").Contains("StartLocationTimer"))
                {
                    if(UserManagement.UserInfo != null && Application.Current.MainPage is MainPage)
                    {
                        (Application.Current.MainPage as MainPage).StartLocationTimer();
                    }
                }
                // ClearAfterSubmit doubles as the flag that empties FormDataModelList, so the form
                // data list is reset only when clearing was requested and the post succeeded.
                await RenderMobileResponseAsync(resp, ClearAfterSubmit);
                if (clearAfterSubmitValid)
                {
                    if (ClearAfterSubmit)
                    {
                        if (ClearControlList != null)
                        {
                            for (int ctrlIndex = 0; ctrlIndex < ClearControlList.Count; ctrlIndex++)
                            {
                                ClearControlList[ctrlIndex].Clear();
                            }
                        }

                        // A clearing submit also empties every auto-complete field of the page, in
                        // addition to the listed controls.
                        foreach (var frmCtrl in FormControlsDict)
                        {
                            if(frmCtrl.Value is TORSATRATextFieldAutoComplete)
                            {
                                (frmCtrl.Value as TORSATRATextFieldAutoComplete).Clear();
                            }
                        }
                    }

                    // A list filter code given by the caller is resubmitted after a successful
                    // post, so the list reflects the change.
                    if (!string.IsNullOrEmpty(FillListAfterFormSubmitListFilterCode))
                    {
                        ListFilterFormSubmit(FillListAfterFormSubmitListFilterCode);
                    }

                    // RefreshPageAfterPostTimeout is in milliseconds: a value of 3000 refreshes
                    // the page about three seconds after a successful post.
                    if (FormEditMode != null)
                    {
                        if (FormEditMode.RefreshPageAfterPostTimeout != null)
                        {
                            if (PageRefreshTimer != null)
                            {
                                PageRefreshTimer.Stop();
                            }
                            
                            PageRefreshTimer = new Timer(TimeSpan.FromMilliseconds(FormEditMode.RefreshPageAfterPostTimeout.Value), RefreshPage);
                            PageRefreshTimer.Start();
                        }
                    }
                }

                // Auto-complete fields flagged ClearAfterFormPost are cleared after every rendered
                // reply, successful or not.
                foreach (var frmCtrl in FormControlsDict)
                {
                    if (frmCtrl.Value is TORSATRATextFieldAutoComplete)
                    {
                        var txBox = frmCtrl.Value as TORSATRATextFieldAutoComplete;
                        if (txBox.ClearAfterFormPost)
                        {
                            txBox.Clear();
                        }
                    }
                }

                CheckAutoFocus();
            }
        }

        /// <summary>
        /// Recursively walks Parent links and returns the nearest UIOMIFormEditMode ancestor, or
        /// null when the chain ends without one; the control itself is never returned.
        /// </summary>
        public UIObjectModelItemBase GetContainerForm(UIObjectModelItemBase Control)
        {
            if (Control != null)
            {
                if (Control.Parent is UIOMIFormEditMode)
                {
                    return Control.Parent;
                }
                else
                {
                    return GetContainerForm(Control.Parent);
                }
            }

            return null;
        }

        /// <summary>
        /// Public entry that renders a reply with FormDataModelList clearing enabled; it is async
        /// void, so the caller does not wait for the render.
        /// </summary>
        public virtual async void RenderMobileResponse(UIMobileRenderingResponse mrResp)
        {
            await RenderMobileResponseAsync(mrResp, true);
        }

        /// <summary>
        /// Applies a page reply in a fixed order: rebuild the page, render a grid reply, update
        /// sub-user state, show the alert, follow a redirect, and finally clear busy and
        /// FillInProgress. Most steps need an OK status; alert and redirect handling run for any
        /// status.
        /// </summary>
        async Task RenderMobileResponseAsync(UIMobileRenderingResponse mrResp, bool ClearFormDictionary = false)
        {
            // The form data list is cleared only for an OK reply that carries a new object model
            // and when the caller asked for it; otherwise forms of the current page stay
            // available.
            if (mrResp.Status == EnmResponseStatus.OK && FormDataModelList != null && ClearFormDictionary && mrResp.ObjectModel != null)
            {
                FormDataModelList.Clear();
            }

            // Stays true unless a list filter request is started below; that request's own render
            // then clears busy when it finishes.
            bool hideIsBusy = true;

            if (mrResp.Status == EnmResponseStatus.OK)
            {
                if (mrResp.ObjectModel != null)
                {
                    // Emptied right before rendering so no entry from the previous object model
                    // survives into the new page.
                    FormFieldsDict.Clear();
                    FormControlsDict.Clear();
                    FormControlContainersDict.Clear();
                    FormItemsDict.Clear();
                    FormStrategiesDict.Clear();
                    FormControlsCssDict.Clear();
                    GridViewsDict.Clear();


                    UIRenderingEngine r = new UIRenderingEngine(this);

                    r.Render(mrResp.ObjectModel, MainContainer);

                    // The header comes from the object model, and a non-empty Title in the reply
                    // takes precedence.
                    View.HeaderTitle = mrResp.ObjectModel.Header ?? "";

                    if(!string.IsNullOrEmpty(mrResp.Title))
                    {
                        View.HeaderTitle = mrResp.Title ?? "";
                    }

                    MainPageScrollToTop();

                    // Each list filter loads its list at once unless its item params set
                    // SendRequestOnLoad to false; a missing setting counts as true.
                    var mObjListFilterList = FormDataModelList.Where(o => o.ItemType == EnmObjectModelItemTypes.D_ListFilter.ToString()).ToList();
                    for (int i = 0; i < mObjListFilterList.Count; i++)
                    {
                        var sendRequestOnLoad = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("SendRequestOnLoad", mObjListFilterList[i].ListFilter.ItemSpecificParamsJSON) ?? true;
                        if (sendRequestOnLoad)
                        {
                            ListFilterFormSubmit(mObjListFilterList[i].Code);
                            hideIsBusy = false;
                        }
                    }

                    // Auto focus and visibility conditions need the controls and values registered
                    // by the render, so they run after it.
                    CheckAutoFocus();

                    CheckVisibilityConditions();
                    
                }

                // A grid reply is rendered only into a grid already registered under its container
                // code; otherwise it is ignored.
                if(mrResp.GridViewResponse != null && GridViewsDict.ContainsKey(mrResp.GridViewResponse.GridViewContainerCode))
                {
                    var gv = GridViewsDict[mrResp.GridViewResponse.GridViewContainerCode];

                    UIRenderingEngine r = new UIRenderingEngine(this);
                    gv.GridViewResponse = mrResp.GridViewResponse;
                    r.RenderGridView(gv);
                }

                // A reply with SubUserInfo stores it on the signed-in user and shows the sub-user
                // area in the page header.
                if (UserManagement.UserInfo != null && mrResp.SubUserInfo != null)
                {
                    UserManagement.UserInfo.SubUserInfo = mrResp.SubUserInfo;
                    View.SubUserContainerVisible = true;
                    View.SubUserName = mrResp.SubUserInfo.Name;

                    var slSubUserContainer = View.FindTemplateElementByName<StackLayout>("slSubUserContainer");
                    if(slSubUserContainer != null)
                    {
                        slSubUserContainer.IsVisible = true;
                    }
                }

                // SubUserLogout removes the stored sub-user and hides the same area again.
                if(mrResp.CustomResultCode == "SubUserLogout")
                {
                    UserManagement.UserInfo.SubUserInfo = null;
                    View.SubUserContainerVisible = false;

                    var slSubUserContainer = View.FindTemplateElementByName<StackLayout>("slSubUserContainer");
                    if (slSubUserContainer != null)
                    {
                        slSubUserContainer.IsVisible = false;
                    }
                }
            }

            // A success alert is a short message; any other set alert blocks in a dialog until
            // dismissed.
            if (mrResp.AlertMessage != null && mrResp.AlertMessage.IsSet)
            {
                if (mrResp.AlertMessage.Type == AlertMessage.EnmAlertMessageTypes.Success)
                {
                    DependencyService.Get<ISuccessMessageService>().ShortMessage(mrResp.AlertMessage.Message);

                    if (View.IsModalPage)
                    {
                        // A modal page closes after a success only when InitScript contains
                        // "CloseMPTO"; the page behind it then refreshes its list.
                        if((mrResp.InitScript ?? "").Contains("CloseMPTO"))
                        {
                            CloseModal(false, false, true);
                        }
                    }
                }
                else
                {
                    await View.DisplayAlert("", mrResp.AlertMessage.Message, "Ok");
                }
            }


            if (!string.IsNullOrEmpty(mrResp.RedirectActionUrl))
            {

                // Closing the modal does not end this branch; the redirect checks below still run
                // with the same URL.
                if(mrResp.RedirectActionUrl == "CloseModal")
                {
                    CloseModal();
                }

                // A web-view redirect opens through the main page and returns before busy and
                // FillInProgress are reset below.
                if (mrResp.CustomResultCode == "Redirect" && mrResp.CustomResultParam == "MobileOpenInWebView")
                {
                    if (Application.Current.MainPage is MainPage)
                    {
                        (Application.Current.MainPage as MainPage).OpenPageWithUrl(mrResp.RedirectActionUrl, this, true);
                        return;
                    }
                }

                // InitScript can steer the stack: "PushToNavigationStack|/list" clears it and
                // leaves "/list" as the only back target, "DoNotPushToNavigationStack" keeps the
                // current URL off it, and "ClearNavigationStack" empties it. The first match wins,
                // in that order.
                bool doNotPushToNavigationStack = false;
                if(!string.IsNullOrEmpty(mrResp.InitScript))
                {
                    if(mrResp.InitScript.Contains("PushToNavigationStack"))
                    {
                        NavigationStack.Clear();
                        NavigationStack.Push(mrResp.InitScript.Split('|')[1]);
                        doNotPushToNavigationStack = true;
                    }
                    else if(mrResp.InitScript.Contains("DoNotPushToNavigationStack"))
                    {
                        doNotPushToNavigationStack = true;
                    }
                    else if(mrResp.InitScript.Contains("ClearNavigationStack"))
                    {
                        NavigationStack.Clear();
                        doNotPushToNavigationStack = true;
                    }
                }

                PageUrlChanged(mrResp.RedirectActionUrl, doNotPushToNavigationStack);
            }

            // Busy and GridViewIsBusy are left on when a list filter request was started above.
            if (hideIsBusy)
            {
                View.IsBusy = false;
                GridViewIsBusy = false;
            }

            // Marks the load or submit as finished, so non-forced RefreshPage calls are accepted
            // again.
            FillInProgress = false;
        }

        /// <summary>
        /// Set together by a "refresh" in PageUrlChanged and consumed once by MainPageScrollToTop.
        /// </summary>
        bool PreserveScrollPosition;
        double? ScrollPositionY;

        /// <summary>
        /// Scrolls the page's ScrollView, found as MainContainer's parent or first child, to the
        /// top without animation, or to the offset saved by the last refresh. Pages with neither
        /// are not scrolled.
        /// </summary>
        public async void MainPageScrollToTop()
        {
            View scrollCtrl = null;
            if (MainContainer.Parent is ScrollView)
            {
                scrollCtrl = MainContainer.Parent as ScrollView;
            }
            else if (MainContainer.Children.Count > 0 && MainContainer.Children[0] is ScrollView)
            {
                scrollCtrl = MainContainer.Children[0] as ScrollView;
            }

            if (scrollCtrl != null)
            {
                double yPos = 0;
                if (PreserveScrollPosition)
                {
                    PreserveScrollPosition = false;
                    yPos = ScrollPositionY.Value;
                }
                await (scrollCtrl as ScrollView).ScrollToAsync(0, yPos, false);
            }
        }

        /// <summary>
        /// Pops the top modal page and, with a signed-in user, refreshes the current detail page of
        /// the main page: its list when RefreshList is set, otherwise the whole page, forced when
        /// ForceRefresh is set.
        /// </summary>
        public async void CloseModal(bool RefreshParent = true, bool ForceRefresh = false, bool RefreshList = false)
        {
            await View.Navigation.PopModalAsync();
            if (UserManagement.UserInfo != null)
            {
                if (Application.Current.MainPage is MainPage)
                {
                    if ((Application.Current.MainPage as MainPage).Detail is NavigationPage)
                    {
                        if (((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage is BaseContentPage)
                        {
                            if (RefreshList)
                            {
                                (((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage as BaseContentPage).RefreshList();
                            }
                            else
                            {
                                (((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage as BaseContentPage).RefreshPage(ForceRefresh);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True from the start of a load or submit until a render finishes; RefreshPage uses it so
        /// timers and modals do not start a reload on top of one already running.
        /// </summary>
        bool FillInProgress = false;

        
        /// <summary>
        /// Renders a grid reply into a new GridViewModel that targets MainContainer, inside
        /// Task.Run; FillInProgress is reset whatever the status.
        /// </summary>
        async Task RenderGridViewResponseAsync(UIOMIGridViewResponse gvResp, bool ClearFormDictionary = false)
        {
            await Task.Run(() =>
            {
                if (gvResp.Status == EnmResponseStatus.OK)
                {
                    GridViewModel gvModel = new GridViewModel();
                    gvModel.GridViewContainer = MainContainer;
                    UIRenderingEngine r = new UIRenderingEngine(this);
                    gvModel.GridViewResponse = gvResp;
                    r.RenderGridView(gvModel);
                }
            });
            FillInProgress = false;
        }

        /// <summary>
        /// Sends the picked file to the button's action URL and renders the reply without clearing
        /// FormDataModelList; a "refresh" redirect is also passed to PageUrlChanged here.
        /// </summary>
        public virtual async void ShowFilePicker(UIOMIFileUploadButton uibtn)
        {
            var fd = await CrossFilePicker.Current.PickFile();
            FillInProgress = true;
            UIMobileRenderingResponse resp = await RequestManager.SendRequest<UIMobileRenderingResponse>(View, uibtn.ActionController, new RequestEntityBase(), false, null, fd, null, null, true, null);
            await RenderMobileResponseAsync(resp, false);
            if(!string.IsNullOrEmpty(resp.RedirectActionUrl) && resp.RedirectActionUrl == "refresh")
            {
                PageUrlChanged(resp.RedirectActionUrl, false);
            }
        }

        /// <summary>
        /// Parameterless form, passed as the PageRefreshTimer callback; it refreshes without
        /// forcing.
        /// </summary>
        public virtual void RefreshPage()
        {
            RefreshPage(false);
        }

        /// <summary>
        /// Stops any pending delayed refresh, then reloads the current URL through
        /// PageUrlChanged("refresh"), which keeps the scroll position. A running load or submit
        /// blocks this unless ForceRefresh is set.
        /// </summary>
        public virtual void RefreshPage(bool ForceRefresh = false)
        {
            if(PageRefreshTimer != null)
            {
                PageRefreshTimer.Stop();
            }

            if (!FillInProgress || ForceRefresh)
            {
                PageUrlChanged("refresh");
            }
        }

        /// <summary>
        /// Focuses the first auto-focus text field in FormControlsDict enumeration order. With
        /// ffCode given, only fields after that key count: for keys A, B, C and ffCode "A", B or C
        /// can take focus but A cannot.
        /// </summary>
        public async void CheckAutoFocus(string ffCode = null)
        {
            bool elementFoundInIteration = true;
            if(ffCode != null)
            {
                elementFoundInIteration = false;
            }

            foreach (var frmCtrl in FormControlsDict)
            {
                if(frmCtrl.Key == ffCode)
                {
                    elementFoundInIteration = true;
                }
                else if (frmCtrl.Value is TORSATRATextFieldAutoComplete)
                {
                    var txt = frmCtrl.Value as TORSATRATextFieldAutoComplete;
                    if (txt.AutoFocus && elementFoundInIteration)
                    {
                        try
                        {
                            await Task.Run(async () =>
                            {
                                // Focus is set about 300 ms later on the main thread, so the
                                // control is on screen when it receives focus; an auto-complete
                                // field can also ask for the keyboard to stay hidden.
                                await Task.Delay(TimeSpan.FromMilliseconds(300));
                                Device.BeginInvokeOnMainThread(async () =>
                                 {
                                     txt.Focus();
                                     if (txt.AutoFocusHiddenKeyboard)
                                     {
                                         HideKeyboard();
                                     }
                                 });
                            });
                            // The loop stops after the first field that gets focus, so at most one
                            // field is focused per call.
                            break;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
                else if (frmCtrl.Value is TORSATRATextField)
                {
                    var txt = frmCtrl.Value as TORSATRATextField;
                    if (txt.AutoFocus && elementFoundInIteration)
                    {
                        try
                        {
                            await Task.Run(async () =>
                            {
                                await Task.Delay(TimeSpan.FromMilliseconds(300));
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    txt.Focus();
                                });
                            });
                            break;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null here; derived view models can override it to expose their scroll container.
        /// </summary>
        public virtual ScrollView GetMainScrollContainer()
        {

            return null;
        }

        /// <summary>
        /// Goes back to the URL on top of NavigationStack without pushing the current one again; an
        /// empty stack does nothing.
        /// </summary>
        public void NavigationBack()
        {
            if (NavigationStack.Count > 0)
            {
                var url = NavigationStack.Pop();
                if (!string.IsNullOrEmpty(url))
                {
                    PageUrlChanged(url, true);
                }
                else
                {
                    // An empty entry becomes RequestUrl directly, and FillAsync then sends no
                    // request for it.
                    RequestUrl = url;

                    if (FormDataModelList != null)
                    {
                        FormDataModelList.Clear();
                    }

                    Fill();
                }
                
            }
        }

        /// <summary>
        /// For every item with a VisibilityConditionMobile object in its params, shows or hides its
        /// container from the current value of the form field named by ItemCode. Items whose field
        /// or container is not registered are left as they are.
        /// </summary>
        public void CheckVisibilityConditions()
        {
            foreach (var frmData in FormItemsDict)
            {
                var frmDataKey = frmData.Key;
                var objectModelItem = frmData.Value;
                if (!string.IsNullOrEmpty(objectModelItem.ItemSpecificParamsJSON))
                {
                    var vcJSON = UIObjectModelHelper.GetItemSpecificJSONValue<JObject>("VisibilityConditionMobile", objectModelItem.ItemSpecificParamsJSON);
                    if (vcJSON != null)
                    {

                        VisibilityCondition visibilityCondition = vcJSON.ToObject<VisibilityCondition>();

                        if (FormStrategiesDict != null && visibilityCondition != null)
                        {
                            if (FormStrategiesDict.ContainsKey(visibilityCondition.ItemCode))
                            {
                                UIObjectModelItemStrategyBase uiomiDependingOn = FormStrategiesDict[visibilityCondition.ItemCode];
                                if (uiomiDependingOn is UIOMIFormFieldStrategy)
                                {
                                    string formItemValue = (uiomiDependingOn as UIOMIFormFieldStrategy).GetValue();

                                    if (FormControlContainersDict.ContainsKey(frmDataKey))
                                    {
                                        // A value containing '%' matches by substring after all
                                        // '%' are removed: "%abc%" shows the container when the
                                        // field value contains "abc", while "abc" needs an exact
                                        // match.
                                        if (visibilityCondition.Value.Contains("%"))
                                        {
                                            FormControlContainersDict[frmDataKey].IsVisible = formItemValue.Contains(visibilityCondition.Value.Replace("%",""));
                                        }
                                        else
                                        {
                                            FormControlContainersDict[frmDataKey].IsVisible = formItemValue == visibilityCondition.Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both keyboard calls go to the IKeyboardHelper service registered with DependencyService.
        /// </summary>
        public void HideKeyboard()
        {
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
        }

        public void ShowKeyboard()
        {
            DependencyService.Get<IKeyboardHelper>().ShowKeyboard();
        }

        #region GridView


        /// <summary>
        /// Hand-written setter with the same equal-value check as SetProperty, raising
        /// PropertyChanged only when the value changes.
        /// </summary>
        public bool CanGridViewRefresh
        {
            get { return canGridViewRefresh; }
            set
            {
                if (canGridViewRefresh == value)
                    return;

                canGridViewRefresh = value;
                OnPropertyChanged(nameof(CanGridViewRefresh));
            }
        }

        /// <summary>
        /// Created on first read and reused afterwards, so bindings always see the same command
        /// instance.
        /// </summary>
        public ICommand GridViewRefreshCommand => gridViewRefreshCommand ?? (gridViewRefreshCommand = new Command(async () => await ExecuteGridViewRefreshCommand()));

        private bool gridViewIsBusy;
        private ICommand gridViewRefreshCommand;

        /// <summary>
        /// Fire-and-forget form of the refresh command, used when a submit reply asks for the grids
        /// to reload.
        /// </summary>
        public async void GridViewRefresh()
        {
            await ExecuteGridViewRefreshCommand();
        }

        /// <summary>
        /// Ignored while a grid refresh is still marked busy; otherwise resubmits every list filter
        /// of the page as a pull-to-refresh, without the loading indicator, without waiting for
        /// them.
        /// </summary>
        async Task ExecuteGridViewRefreshCommand()
        {
            if (GridViewIsBusy)
                return;

            GridViewIsBusy = true;

            var mObjListFilterList = FormDataModelList.Where(o => o.ItemType == EnmObjectModelItemTypes.D_ListFilter.ToString()).ToList();
            for (int i = 0; i < mObjListFilterList.Count; i++)
            {
                ListFilterFormSubmit(mObjListFilterList[i].Code, true);
            }
        }
        #endregion
    }
}
