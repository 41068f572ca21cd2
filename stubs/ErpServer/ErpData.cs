using BrimeVex.SolvaNor.BusinessEntities.Response;
using CYSANOR.PortableCore.DataTypes;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using Newtonsoft.Json.Linq;

namespace ErpServer
{
    /// <summary>
    /// Data/settings.json: what the server tells before login and how long a token lasts.
    /// </summary>
    public class SettingsData
    {
        public string LogoSource { get; set; }
        public bool ForgotPasswordVisible { get; set; }
        public int TokenLifetimeSeconds { get; set; } = 3600;
        public string DefaultLanguage { get; set; } = "TR";
        public string WorkerLoginPage { get; set; }
        public string MinimumAppVersion { get; set; } = "1.0";
        public string NewVersionDownloadLink { get; set; }

        /// <summary>
        /// The address the server listens on (--urls), for page data naming {BaseUrl}.
        /// </summary>
        public string Urls { get; set; }
    }

    /// <summary>
    /// One user of Data/users.json: a One Screen user (AppType Default) logs in with e-mail or
    /// phone and password, a Terminal user with code and PIN; a terminal has its workers.
    /// </summary>
    public class UserData
    {
        public int UserID { get; set; }
        public string AppType { get; set; } = "Default";
        public string EMail { get; set; }
        public string Phone { get; set; }
        public string Password { get; set; }
        public string Code { get; set; }
        public string PIN { get; set; }
        public string Name { get; set; }
        public string TCKN { get; set; }
        public string Language { get; set; } = "TR";
        public int? RedirectPanelType { get; set; }
        public List<WorkerData> Workers { get; set; } = new List<WorkerData>();

        public bool IsTerminal
        {
            get
            {
                return AppType == "Terminal";
            }
        }
    }

    /// <summary>
    /// A worker who signs in on a terminal (the terminal's sub user) and the work area he works in.
    /// </summary>
    public class WorkerData
    {
        public int UserID { get; set; }
        public string Code { get; set; }
        public string PIN { get; set; }
        public string Name { get; set; }
        public int TerminalAlanID { get; set; }
        public int TerminalAlanTipiID { get; set; }
    }

    /// <summary>
    /// One file of Data/pages: the page's URL ("{Name}" segments match any value), its UI object
    /// model in the JSON the client reads, the forms posted from it by post URL and its lists
    /// (list filter post URL -> grid code of Data/lists.json).
    /// </summary>
    public class PageData
    {
        public string Url { get; set; }
        public JObject ObjectModel { get; set; }
        public Dictionary<string, FormData> Forms { get; set; } = new Dictionary<string, FormData>();
        public Dictionary<string, string> Lists { get; set; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// What a form post does: the fields it requires, the reply it gets (a UIMobileRenderingResponse
    /// whose texts may name posted fields as {Code}), whether the page comes back with the reply,
    /// and, for a terminal's worker login, the fields holding the worker's code and PIN. A post
    /// whose fields have the values of ConfirmWhen gets the Confirm reply (a YesNo alert) until it
    /// comes again with Confirmed.
    /// </summary>
    public class FormData
    {
        public List<string> Required { get; set; } = new List<string>();
        public JObject Reply { get; set; }
        public JObject Confirm { get; set; }
        public Dictionary<string, string> ConfirmWhen { get; set; } = new Dictionary<string, string>();
        public bool RenderPage { get; set; }
        public string WorkerCodeField { get; set; }
        public string WorkerPinField { get; set; }
    }

    /// <summary>
    /// One list of Data/lists.json, keyed by its grid code: columns (header cell and a cell
    /// template naming row values as {Key}), filters, summary lines, row actions and rows.
    /// </summary>
    public class ListData
    {
        public string Description { get; set; }
        public List<ColumnData> Columns { get; set; } = new List<ColumnData>();
        public List<FilterData> Filters { get; set; } = new List<FilterData>();
        public List<SummaryData> Summary { get; set; } = new List<SummaryData>();
        public List<RowActionData> Actions { get; set; } = new List<RowActionData>();
        public List<JObject> Rows { get; set; } = new List<JObject>();
    }

    /// <summary>
    /// A grid column; without a Cell template the cell shows the row value named by the header code.
    /// </summary>
    public class ColumnData
    {
        public UIOMIGridViewCellResponse Header { get; set; }
        public JObject Cell { get; set; }
    }

    /// <summary>
    /// A list filter field and the row values it is matched against: Equals (default) or Contains.
    /// </summary>
    public class FilterData
    {
        public string Field { get; set; }
        public List<string> Columns { get; set; } = new List<string>();
        public string Match { get; set; }
    }

    /// <summary>
    /// A summary line under a list: the row count, or the sum of Column.
    /// </summary>
    public class SummaryData
    {
        public string Title { get; set; }
        public string Column { get; set; }
    }

    /// <summary>
    /// A URL acting on one row (delete links, Submit links, forms): its "{Key}" segments pick the
    /// row; it deletes the row, sets values (posted values filled in), or prints the row on a label
    /// from the print job named by Print, then replies with Reply (row values and {PrintJob} filled
    /// in).
    /// </summary>
    public class RowActionData
    {
        public string Url { get; set; }
        public bool Delete { get; set; }
        public Dictionary<string, string> Set { get; set; }
        public string Print { get; set; }
        public JObject Reply { get; set; }
    }

    /// <summary>
    /// A product of Data/products.json with its stock per warehouse ID.
    /// </summary>
    public class ProductData
    {
        public int ID { get; set; }
        public string Kodu { get; set; }
        public string Adi { get; set; }
        public string EAN { get; set; }
        public string BirimKodu { get; set; }
        public string BirimAdi { get; set; }
        public List<int> UrunGrubu { get; set; } = new List<int>();
        public Dictionary<string, decimal> Stok { get; set; } = new Dictionary<string, decimal>();
    }

    /// <summary>
    /// A company code series of Data/companycodes.json: for a supply source (the name after
    /// "TedarikKaynagi" in the request) and a product group, the prefix and the last number given.
    /// </summary>
    public class CompanyCodeData
    {
        public int ID { get; set; }
        public string TedarikKaynagi { get; set; }
        public int UrunGrubuID { get; set; }
        public string Prefix { get; set; }
        public long SonNumara { get; set; }
        public int Basamak { get; set; }
    }

    /// <summary>
    /// A splash notice of Data/splash.json; each user sees each notice once.
    /// </summary>
    public class SplashData
    {
        public int ID { get; set; }
        public OSMobileAppSplashNotificationData Notification { get; set; }
    }

    /// <summary>
    /// A print job of Data/printjobs.json: printer and raw printer content (ZPL, ESC/POS); row
    /// actions fill a job's {Key} names with a row's values into a new job.
    /// </summary>
    public class PrintJobData
    {
        public string GUID { get; set; }
        public string PrinterName { get; set; }
        public string PrinterAddress { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// An issued access token and its user.
    /// </summary>
    public class Session
    {
        public string Token { get; set; }
        public UserData User { get; set; }
        public DateTime Expires { get; set; }
    }

    /// <summary>
    /// What the server keeps per user: values last posted per page URL, position, splash notices
    /// seen, the terminal's signed-in worker.
    /// </summary>
    public class UserState
    {
        public Dictionary<string, Dictionary<string, string>> PageValues { get; } = new Dictionary<string, Dictionary<string, string>>();
        public GeoCoordinate Location { get; set; }
        public HashSet<int> SplashSeen { get; } = new HashSet<int>();
        public WorkerData Worker { get; set; }
    }

    /// <summary>
    /// A file uploaded with Filedata, downloadable by its ID.
    /// </summary>
    public class UploadedFile
    {
        public string FileName { get; set; }
        public byte[] Content { get; set; }
    }

    /// <summary>
    /// The app's fill-list request (004 Models/FillListFieldRequest; not in the model libraries).
    /// </summary>
    public class FillListFieldRequest : RequestEntityBase
    {
        public int ObjectModelItemID { get; set; }
        public int? ParentValue { get; set; }
    }

    /// <summary>
    /// The app's autocomplete request (004 Models/AutoCompleteRequest; not in the model libraries).
    /// </summary>
    public class AutoCompleteRequest : RequestEntityBase
    {
        public string Term { get; set; }
        public string SelectedValue { get; set; }
        public int ControlID { get; set; }
        public int? ParentValue { get; set; }
    }
}
