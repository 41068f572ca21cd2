/*
 * Holds app-wide settings as static properties that pages read, and on construction sets the
 * defaults for an ERP panel, writes a server address into the shared resources, initializes the
 * multi-language layer and shows the login page as the root. AppName, AppNameSpace and AppType are
 * read from the application resource dictionary, so they need Application.Current to exist and
 * hold those keys. The lifecycle overrides do nothing.
 */
using static DalroVo.Business.Types;
using DalroVo.Library.MultiLanguage;
using DalroVo.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace DalroVo
{
    public partial class App : Application
    {
        public static bool RecivedLocation { get; set; }
        public static int StatusBarHeight{ get; set; } //Status Bar boyutları
        public static string AppName { get { return Application.Current.Resources["AppName"] as string; } }
        public static string AppNameSpace { get { return Application.Current.Resources["AppNameSpace"] as string; } } //Appin Namespaces alıyoruz       
        /// <summary>
        /// Backing cache for AppType, filled from resources on first read.
        /// </summary>
        static string _AppType;
        public static string AppType
        {
            get
            {
                // An empty or null value sends the getter back to the resource each time, so
                // setting AppType to empty makes it fall back to the resource value again.
                if (string.IsNullOrEmpty(_AppType))
                    _AppType = Application.Current.Resources["AppType"] as string; //Appin Tipi
                return _AppType;
            }
            set => _AppType = value;
        }
        /// <summary>
        /// Holds a PanelTypes value as a byte and is normally set through SetPanelType.
        /// </summary>
        public static byte PanelType { get; set; }
        public static string BaseAddress { get; set; }//Uygulmanın Base Addresi
        public static ContentPage RootPage { get; set; }//Root Page
        public static bool HeaderContainerVisible { get; set; }//Appin üst barı enable disable durumu
        public static bool IntranetVisible { get; set; }//intranet Gösterilecekmi
        public static bool ERPVisible { get; set; }//ERP Gösterilecekmi
        public static Brush TopBarBackground { get; set; }//Top bar background color
        public static string LogoSource { get; set; }//Uygulama logosu LoginPage
        public static bool ForgotPasswordVisible { get; set; }
        public static bool IsCustomerApp { get; set; }
        public static string UstBarYaziRengi { get; set; }
        public static string SolMenuArkaPlanRengi { get; set; }

        /// Push Notification'dan app aktif iken yönleneceği sayfa bilgisi 
        public static string PushNotificationOpenPageUrl { get; set; }
        public static string PushNotificationOpenTarget { get; set; }
        //Alt Bar
        public static ViewModels.MenuListData BottomTabBarMenuItems { get; set; }

        public App()
        {
            
            InitializeComponent();
            // This runs after InitializeComponent, so it replaces any ServerUrl the XAML resources
            // defined.
            Application.Current.Resources["ServerUrl"] = "https://erp-server.example"; 
            IsCustomerApp = false;
            SetPanelType(PanelTypes.ERP);
            HeaderContainerVisible = true;  
            TopBarBackground = new SolidColorBrush(Color.White);
            UstBarYaziRengi = "#535353";
            BottomTabBarMenuItems = new ViewModels.MenuListData();
            ForgotPasswordVisible = true;
                
            // Language setup happens before the login page is built.
            ML.Init();

            // RootPage and MainPage refer to the same Login instance.
            RootPage = new Login();
            MainPage = RootPage;
                        
        }

        protected override void OnStart()
        {
        }
        public static void SetPanelType(PanelTypes EnmPanelType)
        {
            // The enum is stored as its numeric value narrowed to a byte.
            PanelType = (byte)EnmPanelType;
        }
        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
