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
            // Case-insensitive match. Any model containing "iphone11", or exactly "iphone10,3",
            // gets the safe area. Other models are left unchanged.
            if (model.ToLower().Contains("iphone11") || model.ToLower() == "iphone10,3")
            {
                page.On<iOS>().SetUseSafeArea(true);
            }
        }
    }
}
