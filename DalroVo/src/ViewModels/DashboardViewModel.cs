/*
 * Wires the dashboard page's toolbar, menu and terminal commands to actions, and gives the base
 * view model the page's scroll container. Init has to run once the page exists: it stores the
 * page, fills it through the base class, shows the right-hand button and attaches every command.
 * The Apps, Profile, Logout and Change User commands do not act on this page directly. They act on
 * whatever page is on top of the main page's navigation stack, as long as that page is a
 * BaseContentPage. The header and bottom bar are styled last, after all commands are set.
 */
using DalroVo.Business;
using DalroVo.Services;
using DalroVo.Views;
using Xamarin.Forms;

namespace DalroVo.ViewModels
{
    public class DashboardViewModel : BaseViewModel
    {
        public ScrollView scvContainer { get; set; }

        public DashboardViewModel()
        {

        }

        /// <summary>
        /// Sets up the page for the dashboard; call it once per page instance, because it replaces
        /// the page's commands each time.
        /// </summary>
        public void Init(Dashboard View)
        {
            this.View = View;

            Fill();

            this.View.ShowRightButton();

            // Opens the side menu by presenting the master pane; it assumes the application's root
            // page is a MainPage.
            this.View.MenuCommand = new Command(() =>
            {
                ((MainPage)Application.Current.MainPage).IsPresented = true;
            });

            this.View.FilterCommand = new Command(() =>
            {
                ToggleFilter();
            });

            this.View.BackCommand = new Command(() =>
            {
                NavigationBack();
            });

            this.View.ModalCloseCommand = new Command(() =>
            {
                this.View.Navigation.PopModalAsync();
            });

            this.View.AppsCommand = new Command(() =>
            {
                // The popup opens on the page at the top of the Detail navigation stack, so it
                // appears even if another page has been pushed over the dashboard; nothing happens
                // when Detail is not a NavigationPage or its top page is not a BaseContentPage.
                if ((Application.Current.MainPage as MainPage).Detail is NavigationPage && ((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage is CustomControls.BaseContentPage)
                {
                    (((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage as CustomControls.BaseContentPage).ShowPopup("AppsPopOver");
                }
            });

            this.View.ProfileCommand = new Command(() =>
            {
                if ((Application.Current.MainPage as MainPage).Detail is NavigationPage && ((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage is CustomControls.BaseContentPage)
                {
                    (((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage as CustomControls.BaseContentPage).ShowPopup("ProfilePopOver");
                }
            });

            this.View.TerminalLogoutCommand = new Command(() =>
            {
                // Passes false to TerminalLogout on the top page; the same guard as the popups
                // applies, so a non-BaseContentPage top page ignores the command.
                if ((Application.Current.MainPage as MainPage).Detail is NavigationPage && ((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage is CustomControls.BaseContentPage)
                {
                    (((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage as CustomControls.BaseContentPage).TerminalLogout(false);
                }
            });

            this.View.TerminalChangeUserCommand = new Command(() =>
            {
                if ((Application.Current.MainPage as MainPage).Detail is NavigationPage && ((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage is CustomControls.BaseContentPage)
                {
                    (((Application.Current.MainPage as MainPage).Detail as NavigationPage).CurrentPage as CustomControls.BaseContentPage).TerminalChangeUser(false);
                }
            });

            this.View.SetHeaderApperance();
            this.View.SetBottomBarApperance();
        }

        /// <summary>
        /// Returns null until the page assigns scvContainer.
        /// </summary>
        public override ScrollView GetMainScrollContainer()
        {
            return scvContainer;
        }
    }
}
