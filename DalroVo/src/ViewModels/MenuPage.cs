/*
 * Builds the side menu page entirely in code: a header with a top spacer and logo, a scrollable
 * MenuListView, the signed-in user's name, a logout button and the app version, separated by thin
 * grey bars. The user name and version are read once in the constructor, so
 * UserManagement.UserInfo must be set and an IAppVersion implementation registered with
 * DependencyService before the page is created. The public setters restyle the page after
 * construction through the references kept in its properties.
 */
using System;
using DalroVo.Business;
using DalroVo.Library.MultiLanguage;
using DalroVo.Models;
using DalroVo.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalroVo.ViewModels
{
    public class MenuPage : ContentPage
    {
        /// <summary>
        /// Menu also becomes the content of slMenuItems, so both properties refer to the same view.
        /// </summary>
        public MenuListView Menu { get; set; }
        public StackLayout slMenuLayout { get; set; }
        public StackLayout slMenuInnerLayout { get; set; }
        public ScrollView slMenuItems { get; set; }
        public Image imgLogo { get; set; }

        public MenuPage()
        {
            IconImageSource = "menu.png";
            Title = "menu";
            BackgroundColor = Color.FromHex("FFFFFF");
            Menu = new MenuListView();

            Button btnLogout = new Button
            {
                Text = ML.GetText("Cikis"),
                TextColor = Color.FromHex("#666666"),
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(5,5,5,5),
            };
            btnLogout.Clicked += btnLogout_Clicked;

            // imgLogo and slMenuItems are assigned inside this initializer so the setters below
            // can reach the logo and the scroll view later.
            slMenuLayout = new StackLayout()
            {
                Children = {
                        new StackLayout() {
                            // The top spacer is the status bar height plus 2 on iOS and 2
                            // elsewhere, so on iOS the logo starts below the status bar area.
                            Children = {
                                new StackLayout() { HeightRequest = (Device.RuntimePlatform == Device.iOS ? App.StatusBarHeight + 2 : 2), BackgroundColor = Color.FromHex("FFFFFF") },
                                (imgLogo = new Image()
                                {
                                    Source = "onescreen_logo.png",
                                    HeightRequest = 40,
                                    Aspect = Aspect.AspectFit,
                                    VerticalOptions = LayoutOptions.Center,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Margin = new Thickness(10,5,0,5)
                                }),
                                new StackLayout() { HeightRequest = 2, BackgroundColor = Color.FromHex("F2F4F9") },
                            },

                            BackgroundColor = Color.White,
                        },
                        (slMenuItems = new ScrollView() {
                            Content = Menu,
                            VerticalOptions = LayoutOptions.FillAndExpand
                        }), 
                        new StackLayout() { HeightRequest = 2, BackgroundColor = Color.FromHex("F2F4F9")},
                        new Label() { Text = UserManagement.UserInfo.UserName, FontSize = 14, HeightRequest = 35, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center  },
                        new StackLayout() { HeightRequest = 2, BackgroundColor = Color.FromHex("F2F4F9")},
                        btnLogout,
                        new StackLayout() { HeightRequest = 2, BackgroundColor = Color.FromHex("F2F4F9")},
                        new StackLayout()
                        {
                            Margin=new Thickness(0,5,0,20),
                            
                            Children =
                            {
                                new Label
                                {
                                    // Joins the localised "Versiyon" text with the number returned
                                    // by the platform IAppVersion service.
                                    Text = $"{ML.GetText("Versiyon")}: {DependencyService.Get<IAppVersion>().GetVersionNumber()}",
                                    FontSize = 12, 
                                    HeightRequest = 24,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    HorizontalTextAlignment = TextAlignment.Center
                                }
                            },
                            HeightRequest = 25
                        }
                },
                BackgroundColor = Color.FromHex("FFFFFF"),
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            Content = slMenuLayout;
        }

        public void SetBackgroundColor(string BGColor)
        {
            // The same colour goes to the layout, the menu, the page, the scroll view and its
            // content; that content is the Menu again. Color.FromHex accepts the hex forms used in
            // this class, with or without a leading '#'.
            slMenuLayout.BackgroundColor = Color.FromHex(BGColor);
            this.Menu.BackgroundColor = Color.FromHex(BGColor);
            base.BackgroundColor = Color.FromHex(BGColor);
            slMenuItems.BackgroundColor = Color.FromHex(BGColor);
            slMenuItems.Content.BackgroundColor = Color.FromHex(BGColor);
        }

        public void SetImageSource(string ImageUrl)
        {
            // A null or empty url leaves the bundled logo in place.
            if (!string.IsNullOrEmpty(ImageUrl))
            {
                // ImageUrl is appended directly to the base url, so it must be a path that fits
                // after it; a malformed result makes the Uri constructor throw UriFormatException.
                this.imgLogo.Source = ImageSource.FromUri(new Uri(Models.Util.GetBaseUrl(true) + ImageUrl));
            }
        }

        public void SetImageHeight(int HeightRequest)
        {
            // Replaces the default logo height of 40 set in the constructor.
            this.imgLogo.HeightRequest = HeightRequest;
        }

        void btnLogout_Clicked(object sender, EventArgs e)
        {
            Business.UserManagement.Logout(this, true);
        }
    }
}
