using DalroVo.Views;
using Xamarin.Forms;

namespace DalroVo.ViewModels
{
    /// <summary>
    /// View model for the in-app web view page; the view must be attached through Init.
    /// </summary>
    public class WebViewPageViewModel : BaseViewModel
    {
        public WebViewPageViewModel() : base()
        {

        }

        public void Init(WebViewPage View)
        {
            this.View = View;
        }

        /// <summary>
        /// The web page has no native page to draw a server page into, so a relative link opened
        /// in the same view replaces it with the server page.
        /// </summary>
        public override void PageUrlChanged(string NewPageUrl, bool DoNotPushToNavigationStack = false)
        {
            if (NewPageUrl.StartsWith("/") && Application.Current.MainPage is MainPage mainPage)
            {
                mainPage.OpenPageWithUrl(NewPageUrl);
            }
            else
            {
                base.PageUrlChanged(NewPageUrl, DoNotPushToNavigationStack);
            }
        }

        /// <summary>
        /// A web page under a closed modal reloads its own page.
        /// </summary>
        public override void RefreshPage(bool ForceRefresh = false)
        {
            (View as WebViewPage).Reload();
        }
    }
}
