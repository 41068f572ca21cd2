// Stand-in for SlideOverKit: a page that can slide a menu in over itself and show popups by key.
// No platform draws them here: the page keeps what is shown in SlideMenuView.IsShown and
// SlidePopupView.IsShown, where the phone reads it to print the menu and popups on top.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SlideOverKit
{
    /// <summary>
    /// A content page with an optional slide menu and popups looked up by key.
    /// </summary>
    public class MenuContainerPage : ContentPage
    {
        SlideMenuView slideMenu;

        public MenuContainerPage()
        {
            PopupViews = new Dictionary<string, SlidePopupView>();
        }

        /// <summary>
        /// The popups the page can show, by key.
        /// </summary>
        public Dictionary<string, SlidePopupView> PopupViews { get; private set; }

        /// <summary>
        /// The menu that slides in over the page; it takes the page as its parent.
        /// </summary>
        public SlideMenuView SlideMenu
        {
            get { return slideMenu; }
            set
            {
                if (slideMenu != null)
                {
                    slideMenu.IsShown = false;
                    slideMenu.Parent = null;
                }
                slideMenu = value;
                if (slideMenu != null)
                {
                    slideMenu.Parent = this;
                }
            }
        }

        public void ShowMenu()
        {
            if (slideMenu != null)
            {
                slideMenu.IsShown = true;
            }
        }

        public void HideMenu()
        {
            if (slideMenu != null)
            {
                slideMenu.IsShown = false;
            }
        }

        /// <summary>
        /// Shows the popup added under name (KeyNotFoundException for an unknown name), hiding
        /// any other shown popup.
        /// </summary>
        public void ShowPopup(string name)
        {
            SlidePopupView popup = PopupViews[name];
            foreach (SlidePopupView other in PopupViews.Values)
            {
                if (other != popup && other.IsShown)
                {
                    other.Hide();
                }
            }
            popup.Parent = this;
            popup.HideMySelf = () => popup.IsShown = false;
            popup.IsShown = true;
        }
    }

    /// <summary>
    /// A menu view that slides in over a MenuContainerPage.
    /// </summary>
    public class SlideMenuView : ContentView
    {
        public static readonly BindableProperty IsShownProperty = BindableProperty.Create(nameof(IsShown), typeof(bool), typeof(SlideMenuView), false);

        /// <summary>
        /// Whether the menu is shown; set by the page's ShowMenu and HideMenu.
        /// </summary>
        public bool IsShown
        {
            get { return (bool)GetValue(IsShownProperty); }
            internal set { SetValue(IsShownProperty, value); }
        }

        public bool IsFullScreen { get; set; }

        public MenuOrientation MenuOrientations { get; set; }

        /// <summary>
        /// The colour laid over the page behind the menu.
        /// </summary>
        public Color BackgroundViewColor { get; set; }
    }

    /// <summary>
    /// A popup frame shown over a MenuContainerPage by MenuContainerPage.ShowPopup.
    /// </summary>
    public class SlidePopupView : Frame
    {
        public static readonly BindableProperty IsShownProperty = BindableProperty.Create(nameof(IsShown), typeof(bool), typeof(SlidePopupView), false);

        /// <summary>
        /// Whether the popup is shown.
        /// </summary>
        public bool IsShown
        {
            get { return (bool)GetValue(IsShownProperty); }
            internal set { SetValue(IsShownProperty, value); }
        }

        /// <summary>
        /// Hides the popup; set by the page when it shows the popup, null before that.
        /// </summary>
        public Action HideMySelf { get; internal set; }

        public double LeftMargin { get; set; }

        public double TopMargin { get; set; }

        /// <summary>
        /// The colour laid over the page behind the popup.
        /// </summary>
        public Color BackgroundViewColor { get; set; }

        public void Hide()
        {
            if (HideMySelf != null)
            {
                HideMySelf();
            }
        }
    }

    /// <summary>
    /// The side a slide menu comes in from.
    /// </summary>
    public enum MenuOrientation
    {
        RightToLeft
    }
}
