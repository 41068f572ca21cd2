/*
 * A slide-in popup that switches the app between its Intranet and ERP panels. The constructor sets
 * up the buttons, dims the background and picks a top offset per platform. Each switch handler
 * hides the popup, records the new panel type through App.SetPanelType and has the MainPage
 * rebuild its menu, passing true for ERP and false for Intranet.
 */
using DalroVo.Library;
using DalroVo.Library.MultiLanguage;
using DalroVo.ViewModels;
using SlideOverKit;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalroVo.Views
{
    public partial class AppsPopOverView : SlidePopupView
    {
        public const int iOSTopMargin = 90;
        public const int AndroidTopMargin = 40;
        public const int WinPHoneTopMargin = 50;

        public AppsPopOverView()
        {
            InitializeComponent();
            SetPanelButtons();
            btnClose.Text = "\uf00d";
            LeftMargin = 10;

            // An alpha of 125 out of 255 gives a roughly half-transparent black backdrop.
            this.BackgroundViewColor = Color.FromRgba(0, 0, 0, 125);

            // On any platform other than these three, TopMargin keeps its existing value.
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

        /// <summary>
        /// Each button leads to the other panel, so it is shown only while that panel is not the
        /// active one.
        /// </summary>
        public void SetPanelButtons()
        {
            // If App.PanelType matches neither value, both buttons stay hidden.
            btnIntranet.IsVisible = App.PanelType == (byte)Business.Types.PanelTypes.ERP;
            btnERP.IsVisible = App.PanelType == (byte)Business.Types.PanelTypes.Intranet;
        }

        void OnCloseButtonClicked(object sender, EventArgs e)
        {
            this.Hide();
        }

        void OnIntranetButtonClicked(object sender, EventArgs e)
        {
            // The popup hides before the page check, so it still closes when the main page is not
            // a MainPage, and then the panel type is left unchanged.
            HideMySelf();
            if (Application.Current.MainPage is MainPage)
            {
                App.SetPanelType(Business.Types.PanelTypes.Intranet);
                (Application.Current.MainPage as MainPage).FillMainMenu(false);
            }
        }

        void OnERPButtonClicked(object sender, EventArgs e)
        {
            HideMySelf();
            if (Application.Current.MainPage is MainPage)
            {
                App.SetPanelType(Business.Types.PanelTypes.ERP);
                (Application.Current.MainPage as MainPage).FillMainMenu(true);
            }
        }
    }
}
