/*
 * Builds the page around a DashboardViewModel taken from its XAML binding context. It optionally
 * takes a request address from the first constructor argument, hands the view model its container
 * layout, applies the header and bottom bar looks, then initializes the view model with the page.
 * A FilterPage is attached as the slide-out menu. A helper can download a site stylesheet into the
 * page resources and ignores any failure.
 */
using DalroVo.CustomControls;
using DalroVo.Models;
using DalroVo.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DalroVo.Business;
using DalroVo.Library.MultiLanguage;
using System.IO;

namespace DalroVo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dashboard : BaseContentPage
    {
        public Dashboard(params object[] args)
        {
            InitializeComponent();

            alPage.Children.Add(Util.GenerateActivityIndicator(this));

            // The cast throws if the binding context is not a DashboardViewModel.
            DashboardViewModel viewModel = (DashboardViewModel)this.BindingContext;
            
            if (args.Length > 0)
            {
                // The first argument is turned into text, so a string address passes unchanged,
                // and a null first element would throw.
                viewModel.RequestUrl = args[0].ToString();
            }
            
            viewModel.MainContainer = slContainer;
            SetHeaderApperance();
            SetBottomBarApperance();

            // Init runs after RequestUrl and MainContainer are set, so it sees both.
            viewModel.Init(this);
            SlideMenu = new FilterPage();
        }
        private async Task LoadCssAsync()
        {
            try
            {
                using (StringReader reader = new StringReader(await RequestManager.DownloadString("/assets/css/site.css")))
                {
                    Resources.Add(Xamarin.Forms.StyleSheets.StyleSheet.FromReader(reader));
                }
                return;
            }
            catch (Exception)
            {

            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Modal pages get the close button and the bottom bar look again each time they
            // appear.
            if (this.IsModalPage)
            {
                ShowModalCloseButton();
                SetBottomBarApperance();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            
        }
    }
}
