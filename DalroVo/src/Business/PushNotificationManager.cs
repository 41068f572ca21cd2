/*
 * Registers the device's push token with the server and opens pages requested by push
 * notifications. Token registration runs in the background only when a user is logged in and the
 * platform service returns a non-empty token, and any failure is ignored. Notification targets are
 * parked in static App fields by SetPushNotificationParams. They are consumed later by
 * EvaulatePushNotificationParams once a user is logged in and the main page has a home page with a
 * BaseViewModel context, so a target that arrives earlier stays pending.
 */
using DalroVo.Models;
using DalroVo.Services;
using DalroVo.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using CYSANOR.PortableCore.ResponseEntities;
using Plugin.DeviceInfo;
using DalroVo.UIMobileCore;
using Device = Xamarin.Forms.Device;
using DalroVo.CustomControls;

namespace DalroVo.Business
{
    public class PushNotificationManager
    {
        public static async void SendPushNotificationToken()
        {
            // The task isn't awaited, so this method returns at once and registration finishes in
            // the background.
            SendPushNotificationTokenAsync();
        }

        private static async Task SendPushNotificationTokenAsync()
        {
            if (UserManagement.UserInfo != null)
            {
                string pushNotificationToken = DependencyService.Get<IPushNotificationService>().GetToken();

                if (!string.IsNullOrEmpty(pushNotificationToken))
                {
                    try
                    {
                        // The request sends the device identifier from the DeviceInfo plugin along
                        // with the token.
                        var response = await RequestManager.SendRequest<ResponseEntityBase>(null, "mobile-register-push-notification-token", new RegisterPushNotificationTokenRequest { DeviceID = Plugin.DeviceInfo.CrossDevice.Device.DeviceId, Token = pushNotificationToken });
                        bool registerStatus = response.Status == CYSANOR.PortableCore.Types.EnmResponseStatus.OK;
                    }
                    catch (Exception ex)
                    {
                        // ignored
                    }
                }
            }
        }


        public static void SetPushNotificationParams(string PageUrl, string Target)
        {
            App.PushNotificationOpenPageUrl = PageUrl;
            App.PushNotificationOpenTarget = Target;
        }

        public static void EvaulatePushNotificationParams()
        {
            if (!string.IsNullOrEmpty(App.PushNotificationOpenPageUrl) && UserManagement.UserInfo != null)
            {
                MainPage mPage = Application.Current.MainPage as MainPage;
                if (mPage != null && mPage.HomePage != null && mPage.HomePage.BindingContext is BaseViewModel)
                {
                    // The notification opens over the page on screen: the home page leaves the
                    // screen once another page opens in the Detail.
                    if (App.PushNotificationOpenTarget == "ModalWebBrowser")
                    {
                        UIObjectModelHelper.OpenModalWebBrowser(App.PushNotificationOpenPageUrl, (mPage.Detail as NavigationPage).CurrentPage.BindingContext as BaseViewModel);
                    }
                    else if (App.PushNotificationOpenTarget == "ModalPage")
                    {
                        UIObjectModelHelper.OpenModal(App.PushNotificationOpenPageUrl, (mPage.Detail as NavigationPage).CurrentPage.BindingContext as BaseViewModel);
                    }
                    // The URL is cleared after any attempt, so a target other than the two names
                    // above still consumes it without opening anything. When the checks above
                    // fail, it stays set for a later call.
                    App.PushNotificationOpenPageUrl = null;
                }
            }
        }
    }

}
