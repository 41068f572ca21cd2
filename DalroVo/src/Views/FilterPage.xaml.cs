/*
 * Sets up a full-screen, right-to-left slide menu 300 units wide, with a dimmed backdrop. Its
 * content is a scrolling vertical stack that callers fill through GetItemContainer. Calling
 * FilterChanged raises OnFilterChanged for subscribers.
 */
using DalroVo.CustomControls;
using SlideOverKit;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalroVo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterPage : SlideMenuView, INotifyPropertyChanged
    {
        StackLayout slContainer;
        public FilterPage()
        {
            IsFullScreen = true;
            WidthRequest = 300;
            MenuOrientations = MenuOrientation.RightToLeft;
            BackgroundColor = Color.White;
            BackgroundViewColor = Color.FromRgba(0, 0, 0, 0.5f);
            ScrollView svFilter = new ScrollView();
            slContainer = new StackLayout();
            // The status bar height is read once here, so with a height of 24 the top padding is
            // 39.
            slContainer.Padding = new Thickness(15, 15 + App.StatusBarHeight, 15, 15);
            svFilter.Content = slContainer;
            Content = svFilter;
        }
        public Layout<View> GetItemContainer()
        {
            return slContainer;
        }

        public event EventHandler OnFilterChanged;

        public void FilterChanged()
        {
            // With no subscriber, nothing is raised.
            if (OnFilterChanged != null)
            {
                OnFilterChanged(this, new EventArgs());
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
