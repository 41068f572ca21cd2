/*
 * A Xamarin.Forms page that hosts a platform-specific web view, loads a URL or local file into it,
 * and keeps the header back button, title and busy indicator in step with what the view shows.
 * OpenUrl builds a new view, records the request flags, attaches request headers for the app's own
 * server, and wires the navigation, page, title and script events. The params constructor calls
 * OpenUrl straight away, while the parameterless constructor leaves Init and OpenUrl to its
 * caller. Popup and terminal commands act on whichever BaseContentPage is on top of the MainPage
 * detail navigation stack. Script messages arrive as JSON dictionaries and are handled on the main
 * thread.
 */
using DalroVo.Business;
using DalroVo.CustomControls;
using DalroVo.Models;
using DalroVo.UIMobileCore;
using DalroVo.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.DeviceInfo;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DalroVo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewPage : BaseContentPage
    {
        /// <summary>
        /// Replaced with a fresh instance on each OpenUrl call, and on iOS it holds the
        /// BMSiOSWebView subclass; Reload and AddHeaders use it, so they need OpenUrl to have run
        /// first.
        /// </summary>
        TORSATRAWebView webView;

        /// <summary>
        /// The address last given to OpenUrl; WebView_PageFinished strips its fragment in place and
        /// compares it with each finished page to decide on the back button.
        /// </summary>
        string Url = "";

        /// <summary>
        /// Sent as "1" or "0" in the MobileRequest and MobileWebViewRequest headers.
        /// </summary>
        bool IsMobileRequest = false;
        bool IsMobileWebViewRequest = false;
        bool OpenedWithUrlParam = false;

        int NavigatedPageCount = 0;
        /// <summary>
        /// When true, the back button stays visible even after the view returns to the starting
        /// URL.
        /// </summary>
        bool IsOpenedFromNavigation = false;

        /// <summary>
        /// Chooses between popping the modal stack and the normal stack. OpenUrl overwrites it with
        /// its own IsModal argument, which defaults to false.
        /// </summary>
        public bool IsModal = false;

        public WebViewPage()
        {
            InitializeComponent();
            alPage.Children.Add(Util.GenerateActivityIndicator(this));
        }

        /// <summary>
        /// Used with the parameterless constructor. A modal page gets a close button, and any other
        /// page gets the right and back buttons. Both commands check IsModal when they run, not
        /// when they are created, so a later change to the field still applies.
        /// </summary>
        public void Init()
        {
            if (IsModal)
            {
                ShowModalCloseButton();
            }

            if (!IsModal)
            {
                ShowRightButton();
                ShowBackButton();
            }

            BackCommand = new Command(() =>
            {
                if (IsModal)
                {
                    Navigation.PopModalAsync();
                }
                else
                {
                    Navigation.PopAsync();
                }                
            });

            ModalCloseCommand = new Command(() =>
            {
                if (IsModal)
                {
                    Navigation.PopModalAsync();
                }
                else
                {
                    Navigation.PopAsync();
                }
            });

            SetHeaderApperance();
            SetBottomBarApperance();

            // Shows the indicator until WebView_PageStarted clears it.
            IsBusy = true;
        }

        public WebViewPage(params object[] args)
        {
            InitializeComponent();
            alPage.Children.Add(Util.GenerateActivityIndicator(this));
            OpenedWithUrlParam = true;
            (BindingContext as WebViewPageViewModel).Init(this);
            SetHeaderApperance();
            SetBottomBarApperance();

            if (args != null)
            {
                string baseUrl = Util.GetBaseUrl(true);

                string url = args[0] as string;

                if (!url.StartsWith(baseUrl))
                {
                    url = baseUrl + url;
                }

                // Loads with IsMobileRequest false and IsMobileWebViewRequest true; the omitted
                // IsModal argument resets the field to false.
                OpenUrl(url, false,null, false, true);

                ShowRightButton();

                if (IsModal)
                {
                    ShowModalCloseButton();
                }

                MenuCommand = new Command(() =>
                {
                    (Application.Current.MainPage as MainPage).IsPresented = true;
                });


                BackCommand = new Command(() =>
                {
                    if (webView is BMSiOSWebView)
                    {
                        (webView as BMSiOSWebView).GoBackiOS();
                    }
                    else
                    {
                        webView.GoBack();
                    }
                });

                AppsCommand = new Command(() =>
                {
                    // The popup opens on the top page of the detail NavigationPage, which need not
                    // be this page; nothing happens if the detail is not a NavigationPage.
                    if ((Application.Current.MainPage as MainPage).Detail is NavigationPage && ((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage is BaseContentPage)
                    {
                        (((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage as BaseContentPage).ShowPopup("AppsPopOver");
                    }
                });

                ProfileCommand = new Command(() =>
                {
                    if ((Application.Current.MainPage as MainPage).Detail is NavigationPage && ((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage is BaseContentPage)
                    {
                        (((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage as BaseContentPage).ShowPopup("ProfilePopOver");
                    }
                });

                BindTerminalCommands();
            }
        }

        /// <summary>
        /// Called from the constructor and from every OpenUrl, replacing both commands each time.
        /// Logout and user change are handed to the top page with true, and a modal instance then
        /// closes itself.
        /// </summary>
        public void BindTerminalCommands()
        {
            TerminalLogoutCommand = new Command(() =>
            {
                if ((Application.Current.MainPage as MainPage).Detail is NavigationPage && ((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage is BaseContentPage)
                {
                    (((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage as BaseContentPage).TerminalLogout(true);

                    if (this.IsModal)
                    {
                        Navigation.PopModalAsync();
                    }
                }
            });

            TerminalChangeUserCommand = new Command(() =>
            {
                if ((Application.Current.MainPage as MainPage).Detail is NavigationPage && ((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage is BaseContentPage)
                {
                    (((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage as BaseContentPage).TerminalChangeUser(true);

                    if (this.IsModal)
                    {
                        Navigation.PopModalAsync();
                    }
                }
            });
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Each call adds a new view to slContainer and registers its handlers, so the page fields
        /// always describe the latest request.
        /// </summary>
        public void OpenUrl(string Url, bool IsInternalFile = false, string FileType= null, bool IsMobileRequest = true, bool IsMobileWebViewRequest = false, bool IsOpenedFromNavigation = false, bool IsModal = false)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                webView = new BMSiOSWebView { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };

            }
            else
            {
                webView = new TORSATRAWebView { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };

            }

            // Queued to the main thread, so when called from the main thread the flag is set after
            // this method returns.
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsBusy = true;
            });            

            this.Url = Url;

            this.IsMobileRequest = IsMobileRequest;
            this.IsMobileWebViewRequest = IsMobileWebViewRequest;
            this.IsOpenedFromNavigation = IsOpenedFromNavigation;

            this.IsModal = IsModal;
            

            string baseUrl = Util.GetBaseUrl(true);

            // Token and device headers are attached only for requests to the app's own server.
            // Other hosts and local files never receive them, nor does any page while the base
            // URL is empty, since StartsWith("") is true for every URL.
            if (!IsInternalFile && !string.IsNullOrEmpty(baseUrl) && Url.StartsWith(baseUrl))
            {
                AddHeaders();
            }

            // Local files load through FilePath and FileType, while web addresses set both URL and
            // Source.
            webView.IsInternalFile = IsInternalFile;
            if (IsInternalFile)
            {
                webView.FilePath = Url;
                webView.FileType = FileType;
            }
            else
            {
                webView.URL = Url;
                webView.Source = Url;
            }

            // The iOS subclass reports navigation through iOSNavigating rather than the Navigating
            // event.
            if (webView is BMSiOSWebView)
            {
                (webView as BMSiOSWebView).iOSNavigating += WebView_Navigating;
            }
            else
            {
                webView.Navigating += WebView_Navigating;
            }
            webView.PageStarted += WebView_PageStarted;
            webView.PageFinished += WebView_PageFinished;
            webView.TitleChanged += WebView_TitleChanged;
            // Messages posted by page scripts reach ExecuteJSAction through this action.
            webView.RegisterExecuteJSAction(ExecuteJSAction);

            slContainer.Children.Add(webView);

            BindTerminalCommands();
        }

        public void Reload()
        {
            webView.Reload();
        }

        /// <summary>
        /// Expects a JSON object of string values, such as
        /// {"Command":"OpenUrl","Url":"...","Target":"..."}. OpenUrl needs a Url key, and Target
        /// defaults to empty. CloseModal closes through the view model, and any other command is
        /// ignored. Work runs on the main thread because it drives navigation.
        /// </summary>
        private void ExecuteJSAction(string data)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Dictionary<string, string> jsonDeserializedData = JsonConvert.DeserializeObject<Dictionary<string, string>>(data);

                if (jsonDeserializedData != null && jsonDeserializedData.ContainsKey("Command"))
                {
                    string command = jsonDeserializedData["Command"];

                    if (command == "OpenUrl")
                    {
                        string url = jsonDeserializedData["Url"];

                        string target = "";

                        if (jsonDeserializedData.ContainsKey("Target"))
                        {
                            target = jsonDeserializedData["Target"];
                        }                        

                        UIObjectModelHelper.EvaluateLink(url, this.BindingContext as BaseViewModel, target);
                    }
                    else if (command == "CloseModal")
                    {
                        (this.BindingContext as BaseViewModel).CloseModal(true);
                    }
                }
            });
        }

        void WebView_PageStarted(object sender, EventArgs e)
        {
            string url = (e as CustomControls.PageEventArgs).Url;

            if ((url??"").StartsWith("osmwv://"))
            {
                (e as CustomControls.PageEventArgs).Cancel = true;
                return;
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                IsBusy = false;
            });
        }

        /// <summary>
        /// Waits the given milliseconds, then runs the action on whatever context the await resumes
        /// on.
        /// </summary>
        public async Task BusyActionAsync(int delay, Action action)
        {
            await Task.Delay(delay);
            action();
        }


        void WebView_PageFinished(object sender, EventArgs e)
        {
            IsBusy = false;

            string newUrl = (e as CustomControls.PageEventArgs).Url;

            if (!string.IsNullOrEmpty(newUrl) && newUrl.Contains("#"))
            {
                newUrl = newUrl.Split(new char[] { '#' })[0];
            }

            if (!string.IsNullOrEmpty(Url) && Url.Contains("#"))
            {
                Url = Url.Split(new char[] { '#' })[0];
            }

            if (Url != (newUrl ?? "").Replace("?MobileWebViewRequest=1","").Replace("&MobileWebViewRequest=1",""))
            {
                ShowBackButton();
            }
            else 
            {
                if (!IsOpenedFromNavigation)
                {
                    HideBackButton();
                }
            }
        }

        /// <summary>
        /// Keeps the text between the first and second bar, so "Orders | Portal" becomes "Portal".
        /// A title without a bar is used whole, and null stays null.
        /// </summary>
        void WebView_TitleChanged(object sender, EventArgs e)
        {
            string title = webView.PageTitle;

            if ((title??"").Contains("|"))
            {
                title = (title??"").Split(new char[] { '|' })[1].Trim();
            }

            HeaderTitle = title;
        }

        void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
        }

        /// <summary>
        /// Adds headers again when navigating to the app's own server. Keys already present keep
        /// their first values.
        /// </summary>
        void WebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            string baseUrl = Util.GetBaseUrl(true);

            if (!string.IsNullOrEmpty(e.Url) && !string.IsNullOrEmpty(baseUrl) && e.Url.StartsWith(baseUrl))
            {
                AddHeaders();
            }
        }


        /// <summary>
        /// Each header is added only when its key is absent, so repeated calls add nothing new.
        /// Authorization is added only when user info exists and its token is non-empty. AppType is
        /// sent under both AppType and MobileAppType.
        /// </summary>
        private void AddHeaders()
        {
            if (!webView.Headers.ContainsKey("MobileRequest"))
            {
                webView.Headers.Add("MobileRequest", IsMobileRequest ? "1" : "0");
            }

            if (!webView.Headers.ContainsKey("MobileWebViewRequest"))
            {
                webView.Headers.Add("MobileWebViewRequest", IsMobileWebViewRequest ? "1" : "0");
            }

            if (!webView.Headers.ContainsKey("Authorization") && UserManagement.UserInfo != null && !string.IsNullOrEmpty(UserManagement.UserInfo.AccessToken))
            {
                webView.Headers.Add("Authorization", UserManagement.UserInfo.AccessToken);
            }

            if (!webView.Headers.ContainsKey("AppName"))
            {
                webView.Headers.Add("AppName", App.AppName);
            }

            if (!webView.Headers.ContainsKey("AppType"))
            {
                webView.Headers.Add("AppType", App.AppType);
            }

            if (!webView.Headers.ContainsKey("MobileAppType"))
            {
                webView.Headers.Add("MobileAppType", App.AppType);
            }

            if (!webView.Headers.ContainsKey("AppVersion"))
            {
                webView.Headers.Add("AppVersion", CrossDevice.App.Version);
            }

            // DeviceType is "0" on iOS and "1" on Android; other platforms send none.
            if (!webView.Headers.ContainsKey("DeviceType"))
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    webView.Headers.Add("DeviceType", "0");
                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    webView.Headers.Add("DeviceType", "1");
                }
            }
        }
    }
}
