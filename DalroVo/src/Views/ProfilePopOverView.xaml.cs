/*
 * A slide-in popup that shows the current user's name with a close button. It is styled like the
 * apps popup: a half-transparent black backdrop, a left margin of 10 and a top offset chosen per
 * platform.
 */
using DalroVo.Library;
using DalroVo.Library.MultiLanguage;
using SlideOverKit;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalroVo.Views
{
    public partial class ProfilePopOverView : SlidePopupView
    {
        public const int iOSTopMargin = 90;
        public const int AndroidTopMargin = 40;
        public const int WinPHoneTopMargin = 50;

        public ProfilePopOverView()
        {
            InitializeComponent();
            // The name is read only once here, so later changes to UserInfo do not show in a popup
            // that already exists.
            lblAdSoyad.Text = Business.UserManagement.UserInfo.UserName;
            btnClose.Text = "\uf00d";
            LeftMargin = 10;

            this.BackgroundViewColor = Color.FromRgba(0, 0, 0, 125);

            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    TopMargin = iOSTopMargin;
                    break;
                case Device.Android:
                    TopMargin = AndroidTopMargin;
                    break;
                case Device.UWP:
                    TopMargin = WinPHoneTopMargin;
                    break;
            }
        }

        void OnCloseButtonClicked(object sender, EventArgs e)
        {
            this.Hide();
        }
    }
}
