using DalroVo.Views;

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
    }
}
