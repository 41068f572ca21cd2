/*
 * Handles sign-in, password reset, registration steps and sign-out, all through
 * RequestManager.SendRequest. The static UserInfo is the shared session: LoginAsync fills it on
 * success, RequestManager reads its access token for every Authorization header, and
 * LogoutComplete clears it. A successful login also saves the user name, password and app type in
 * SecureStorage. The account-store getters read them back so that RequestManager can log in again
 * silently when a token expires. The login, password and registration calls set the panel type to
 * ERP before sending.
 */
using CYSANOR.PortableCore.Membership;
using CYSANOR.PortableCore.ResponseEntities;
using DalroVo.CustomControls;
using DalroVo.Library.MultiLanguage;
using DalroVo.ViewModels;
using DalroVo.Views;
using Plugin.DeviceInfo;
using System;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using static DalroVo.Business.Types;

namespace DalroVo.Business
{
    public class UserManagement
    {
        private static UserInfo userInfo;
        public static UserInfo UserInfo { get => userInfo; set => userInfo = value; }

        /// <summary>
        /// Fire-and-forget wrapper for LoginAsync without token refresh; callers can neither await
        /// it nor see its result.
        /// </summary>
        public static async void Login(string UserName, string Password, ContentPage cp, bool Background = false)
        {
            await LoginAsync(UserName, Password, cp, Background);
        }

        /// <summary>
        /// Returns true only when the reply status is OK and the login result is Success. With
        /// TokenRefresh, the session and stored credentials are renewed but the main page, menus
        /// and login view are left alone; RequestManager uses this to retry a call after an expired
        /// token. With Background, no failure alert is shown.
        /// </summary>
        public static async Task<bool> LoginAsync(string UserName, string Password, ContentPage cp, bool Background = false, bool TokenRefresh = false)
        {
            try
            {
                var request = new LoginRequest
                {
                    UserName = UserName,
                    Password = Password,
                    DeviceID = CrossDevice.Device.DeviceId,
                    DeviceModel = CrossDevice.Device.Model,
                    DeviceName = CrossDevice.Device.OperatingSystem + "-" + CrossDevice.Device.OperatingSystemVersion
                };

                // This runs before SendRequest, which copies App.PanelType into the request body.
                App.SetPanelType(PanelTypes.ERP);

                var response = await RequestManager.SendRequest<LoginResponse>(cp,
                                                                               "mobile-login",
                                                                               request);

                if (response.Status == CYSANOR.PortableCore.Types.EnmResponseStatus.OK)
                {
                    if (response.Result.Result == CYSANOR.PortableCore.Membership.Result.LoginResult.EnmLoginResultTypes.Success)
                    {
                        // These are the values the account-store getters return for
                        // RequestManager's silent re-login.
                        Xamarin.Essentials.SecureStorage.SetAsync("UserName", UserName);
                        Xamarin.Essentials.SecureStorage.SetAsync("Password", Password);
                        Xamarin.Essentials.SecureStorage.SetAsync("AppType", App.AppType);

                        // From here on, every new request carries this user's access token in its
                        // Authorization header.
                        UserInfo = response.UserInfo;
                        UserInfo.Language = response.Result.UserLanguage;

                        ML.UpdateML(response.Result.MLKontrolResponse);

                        if (!TokenRefresh)
                        {
                            // A redirect to the Intranet panel switches the panel type and fills
                            // the menu with no argument. Otherwise the menu is told whether the
                            // panel is ERP, and the splash notification timer starts.
                            if (response.RedirectPanelType.HasValue && response.RedirectPanelType.Value == (int)PanelTypes.Intranet)
                            {
                                App.SetPanelType(PanelTypes.Intranet);
                                Application.Current.MainPage = new MainPage();
                                (Application.Current.MainPage as MainPage).FillMainMenu();
                            }
                            else
                            {
                                Application.Current.MainPage = new MainPage();
                                (Application.Current.MainPage as MainPage).FillMainMenu(App.PanelType == (byte)PanelTypes.ERP);
                                (Application.Current.MainPage as MainPage).StartMobileAppSplashNotificationTimer();
                            }

                            if (Application.Current.MainPage is MainPage)
                                PushNotificationManager.EvaulatePushNotificationParams();

                            if (cp is Login)
                                (cp as Login).ResetLoginView();
                        }

                        // This runs on a token refresh too, so the push token is sent after every
                        // successful login.
                        PushNotificationManager.SendPushNotificationToken();

                        return true;
                    }
                    else
                    {
                        if (!Background && !String.IsNullOrEmpty(response.AlertMessage.Message))
                            await cp.DisplayAlert("", response.AlertMessage.Message, "Tamam");

                        // A background attempt on a BaseContentPage signs out locally, without a
                        // logout request to the server.
                        if (Background && cp is BaseContentPage)
                            Logout(cp, false);

                        if (cp is Login)
                            (cp as Login).ShowLoginView();
                    }
                }
                else
                {
                    // For a non-OK status only a Login page reacts. When ShowMessage is true,
                    // SendRequest has already shown an alert from the server on this page, so the
                    // AlertMessage alert is skipped.
                    if (cp is Login)
                    {
                        if (response.ShowMessage != true && !String.IsNullOrEmpty(response.AlertMessage.Message))
                            await cp.DisplayAlert("", response.AlertMessage.Message, "Tamam");

                        (cp as Login).ShowLoginView();
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return false;
        }

        /// <summary>
        /// Fire-and-forget wrapper for ForgotPasswordAsync.
        /// </summary>
        public static async void ForgotPassword(string UserName, ContentPage cp)
        {
            await ForgotPasswordAsync(UserName, cp);
        }

        /// <summary>
        /// Asks the server to start a password reset and shows the reply's AlertMessage whatever
        /// the status. Every path that completes returns false, so the outcome reaches the user
        /// only through the alert.
        /// </summary>
        public static async Task<bool> ForgotPasswordAsync(string UserName, ContentPage cp)
        {
            try
            {
                var request = new ForgotPasswordRequest
                {
                    UserName = UserName
                };

                App.SetPanelType(PanelTypes.ERP);

                var response = await RequestManager.SendRequest<ResponseEntityBase>(cp,
                                                                                    "mobile-forgot-password",
                                                                                    request);

                // cp must not be null, because the alert and the busy flag go through it directly.
                await cp.DisplayAlert("", response.AlertMessage.Message, ML.GetText("Login", "Tamam"));
                cp.IsBusy = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return false;
        }

        /// <summary>
        /// One step of a customer's registration: the TCKN with the step's value (the e-mail, the
        /// code or the password).
        /// </summary>
        public static async Task<ResponseEntityBase> RegisterExternalUserType2Async(int Part, string TCKN, string Value, ContentPage cp)
        {
            App.SetPanelType(PanelTypes.ERP);

            // Part picks the endpoint; for example, Part 2 posts to
            // "mobile-register-external-user-type2-part2". The TCKN travels in UserName and the
            // step's value in Password.
            var response = await RequestManager.SendRequest<ResponseEntityBase>(cp,
                                                                                "mobile-register-external-user-type2-part" + Part,
                                                                                new LoginRequest { UserName = TCKN, Password = Value });
            // SendRequest leaves the page busy when the reply is not an Error, so the flag is
            // cleared here.
            cp.IsBusy = false;
            return response;
        }

        /// <summary>
        /// These getters block on SecureStorage and return null for a key that was never saved or
        /// was removed by LogoutComplete. AppType is not removed at logout.
        /// </summary>
        public static string GetUserNameFromAccountStore()
        {
            return SecureStorage.GetAsync("UserName").Result;
        }

        public static string GetPasswordFromAccountStore()
        {
            return SecureStorage.GetAsync("Password").Result;
        }

        public static string GetAppTypeFromAccountStore()
        {
            return SecureStorage.GetAsync("AppType").Result;
        }

        /// <summary>
        /// With SendRequest, the local session is cleared only if the server answers the logout
        /// with OK; without it, the session is cleared at once.
        /// </summary>
        public static async void Logout(ContentPage cp, bool SendRequest = true)
        {
            if (SendRequest)
                await LogoutAsync(cp);
            else
                LogoutComplete();
        }

        static async Task LogoutAsync(ContentPage cp)
        {
            // UserInfo must be set. The token travels in the body and, through SetClientHeaders,
            // in the Authorization header as well.
            var request = new RequestEntityBase
            {
                AccessToken = UserInfo.AccessToken
            };

            var response = await RequestManager.SendRequest<ResponseEntityBase>(cp,
                                                                                "logout",
                                                                                request);

            if (response.Status == CYSANOR.PortableCore.Types.EnmResponseStatus.OK)
                LogoutComplete();
        }

        /// <summary>
        /// Clears the session that RequestManager's headers use, along with the saved credentials,
        /// then returns to App.RootPage, which must be a Login page for the cast below.
        /// </summary>
        static void LogoutComplete()
        {
            UserManagement.UserInfo = null;
            Xamarin.Essentials.SecureStorage.Remove("UserName");
            Xamarin.Essentials.SecureStorage.Remove("Password");

            Application.Current.MainPage = App.RootPage;

            (App.RootPage as Login).ShowLoginView();
        }
    }
}
