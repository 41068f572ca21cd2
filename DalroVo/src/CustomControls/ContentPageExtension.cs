using Plugin.DeviceInfo;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using static Xamarin.Essentials.DeviceInfo;

namespace DalroVo.CustomControls
{
    public static class ContentPageExtension
    {
        public static void SetIPhoneSafeArea(this ContentPage page)
        {
            string model = Xamarin.Essentials.DeviceInfo.Model;
            // Case-insensitive match. Both iPhone X models, "iphone10,3" and "iphone10,6", and every
            // later model from "iphone11" on but the home-button SEs ("iphone12,8", "iphone14,6")
            // get the safe area. Other models are left unchanged.
            if (model.ToLower() == "iphone10,3" || model.ToLower() == "iphone10,6"
                || (model.ToLower().StartsWith("iphone") && int.TryParse(model.Substring(6).Split(',')[0], out int major) && major >= 11
                    && model.ToLower() != "iphone12,8" && model.ToLower() != "iphone14,6"))
            {
                page.On<iOS>().SetUseSafeArea(true);
            }
        }
    }
}
