using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using BrimeVex.SolvaNor.BusinessEntities.Request;
using BrimeVex.SolvaNor.BusinessEntities.Request.Service;
using BrimeVex.SolvaNor.BusinessEntities.Response;
using BrimeVex.SolvaNor.BusinessEntities.Response.Service;
using CYSANOR.PortableCore.Membership;
using CYSANOR.PortableCore.Membership.Result;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.MVCViewModels;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using Newtonsoft.Json;
using static CYSANOR.PortableCore.ResponseEntities.AlertMessage;
using static CYSANOR.PortableCore.Types;

namespace ErpServer
{
    /// <summary>
    /// The server's data, read once from Data/, and what it keeps while running (tokens, posted
    /// values, positions, push tokens, uploads), with the replies of the account, menu and lookup
    /// endpoints. Pages, forms, lists, files and terminal workers are in Pages.cs.
    /// </summary>
    public partial class Server
    {
        /// <summary>
        /// Replies are written, and data files read, as the client reads them: items by the
        /// converter of 002, nulls left out.
        /// </summary>
        public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            Converters = { UIObjectModelItemBase.StandartJsonConverter }
        };

        static readonly JsonSerializer Serializer = JsonSerializer.Create(JsonSettings);

        public string DataFolder { get; }
        readonly SettingsData Settings;
        readonly List<UserData> Users;
        readonly List<MLKontrolRowResponse> Texts;
        readonly Dictionary<string, MasterLayoutViewModelBase> Menus;
        readonly List<PageData> Pages;
        readonly Dictionary<string, ListData> Lists;
        readonly Dictionary<string, List<ListItem>> Options;
        readonly List<ProductData> Products;
        readonly List<CompanyCodeData> CompanyCodes;
        readonly List<SplashData> Splash;
        readonly List<PrintJobData> PrintJobs;

        readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        readonly Dictionary<int, UserState> States = new Dictionary<int, UserState>();
        readonly Dictionary<string, RegisterPushNotificationTokenRequest> PushTokens = new Dictionary<string, RegisterPushNotificationTokenRequest>();
        readonly Dictionary<string, UploadedFile> Uploads = new Dictionary<string, UploadedFile>();
        readonly Dictionary<int, string> RegisterCodes = new Dictionary<int, string>();

        /// <summary>
        /// The settings of settings.json may be overridden by the command line, e.g.
        /// --TokenLifetimeSeconds 2 or --MinimumAppVersion 2.0.
        /// </summary>
        public Server(string dataFolder, IConfiguration configuration)
        {
            DataFolder = dataFolder;
            Settings = Load<SettingsData>("settings.json");
            configuration.Bind(Settings);
            Users = Load<List<UserData>>("users.json");
            Texts = Load<List<MLKontrolRowResponse>>("texts.json");
            Menus = Load<Dictionary<string, MasterLayoutViewModelBase>>("menus.json");
            Lists = Load<Dictionary<string, ListData>>("lists.json");
            Options = Load<Dictionary<string, List<ListItem>>>("options.json");
            Products = Load<List<ProductData>>("products.json");
            CompanyCodes = Load<List<CompanyCodeData>>("companycodes.json");
            Splash = Load<List<SplashData>>("splash.json");
            PrintJobs = Load<List<PrintJobData>>("printjobs.json");
            Pages = Directory.GetFiles(Path.Combine(dataFolder, "pages"), "*.json").Select(f => Load<PageData>(Path.Combine("pages", Path.GetFileName(f)))).ToList();
        }

        T Load<T>(string name)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(DataFolder, name)), JsonSettings);
        }

        public static IResult Json(object reply)
        {
            return Results.Content(JsonConvert.SerializeObject(reply, JsonSettings), "application/json; charset=utf-8");
        }

        public static async Task<T> ReadJson<T>(HttpRequest request) where T : new()
        {
            string body = await new StreamReader(request.Body).ReadToEndAsync();
            return JsonConvert.DeserializeObject<T>(body, JsonSettings) ?? new T();
        }

        /// <summary>
        /// Finds the session of the Authorization header (or, for in-page links of a web page, of
        /// its cookie); returns the 401 body when there is none: "InvalidToken" for a missing or
        /// unknown token, "ExpiredToken" for one past its lifetime.
        /// </summary>
        public string CheckToken(HttpContext ctx)
        {
            string token = ctx.Request.Headers.Authorization.ToString();
            if (token.StartsWith("Bearer "))
            {
                token = token.Substring(7);
            }
            if (token == "")
            {
                token = ctx.Request.Cookies["ErpToken"] ?? "";
            }
            Session session;
            if (!Sessions.TryGetValue(token, out session))
            {
                return "InvalidToken";
            }
            if (session.Expires < DateTime.UtcNow)
            {
                return "ExpiredToken";
            }
            ctx.Items["Session"] = session;
            return null;
        }

        /// <summary>
        /// An app older than MinimumAppVersion (header AppVersion) gets the version error with the
        /// download link, under the long names the client reads an error by.
        /// </summary>
        public IResult CheckVersion(HttpContext ctx)
        {
            Version version;
            if (!Version.TryParse(ctx.Request.Headers["AppVersion"].ToString(), out version) || version >= Version.Parse(Settings.MinimumAppVersion))
            {
                return null;
            }
            return Results.Content(JsonConvert.SerializeObject(new
            {
                Status = "Error",
                ShowMessage = true,
                ShowNewVersion = true,
                InvalidVersion = true,
                VersionMessageTitle = Text(Settings.DefaultLanguage, "YeniSurumBaslik"),
                VersionMessage = Text(Settings.DefaultLanguage, "YeniSurum", Settings.MinimumAppVersion),
                Settings.NewVersionDownloadLink
            }), "application/json; charset=utf-8");
        }

        static Session SessionOf(HttpContext ctx)
        {
            return (Session)ctx.Items["Session"];
        }

        UserState State(UserData user)
        {
            UserState state;
            if (!States.TryGetValue(user.UserID, out state))
            {
                state = new UserState();
                States[user.UserID] = state;
            }
            return state;
        }

        /// <summary>
        /// A server message of texts.json (page "Sunucu") in the language, TR when it has none.
        /// </summary>
        string Text(string language, string code, params object[] args)
        {
            MLKontrolRowResponse row = Texts.FirstOrDefault(t => t.Sayfa == "Sunucu" && t.Kontrol == code);
            string text = language == "EN" ? row?.Yazi_EN : language == "DE" ? row?.Yazi_DE : null;
            return string.Format(text ?? row?.Yazi_TR ?? code, args);
        }

        static UIMobileRenderingResponse Alert(EnmAlertMessageTypes type, string message)
        {
            return new UIMobileRenderingResponse { AlertMessage = new AlertMessage(type, message) };
        }

        public IResult ServerConnect()
        {
            return Json(new ServerConnectResponse { LogoSource = Settings.LogoSource, ForgotPasswordVisible = Settings.ForgotPasswordVisible });
        }

        /// <summary>
        /// With header AppType Terminal the user name and password are a terminal's code and PIN,
        /// otherwise a One Screen user's e-mail or phone and password.
        /// </summary>
        public IResult Login(HttpContext ctx, LoginRequest request)
        {
            string appType = ctx.Request.Headers["AppType"].ToString();
            bool terminal = (appType == "" ? request.AppType : appType) == "Terminal";
            string name = (request.UserName ?? "").Trim();
            UserData user = Users.FirstOrDefault(u => u.IsTerminal == terminal && name != "" && (terminal
                ? u.Code == name && u.PIN == request.Password
                : (string.Equals(u.EMail, name, StringComparison.OrdinalIgnoreCase) || u.Phone == name) && u.Password == request.Password));
            LoginResponse response = new LoginResponse();
            if (user == null)
            {
                string message = Text(Settings.DefaultLanguage, terminal ? "TerminalGirisHatali" : "GirisHatali");
                response.Result = new LoginResult { Result = LoginResult.EnmLoginResultTypes.Error, ErrorCode = LoginResult.EnmLoginResultErrorCodes.UsernameOrPasswordWrong, ErrorDescription = message };
                response.AlertMessage = new AlertMessage(EnmAlertMessageTypes.Error, message);
                return Json(response);
            }
            Session session = new Session { Token = Convert.ToHexString(RandomNumberGenerator.GetBytes(20)), User = user, Expires = DateTime.UtcNow.AddSeconds(Settings.TokenLifetimeSeconds) };
            Sessions[session.Token] = session;
            string userName = terminal ? user.Code : user.EMail;
            response.Result = new LoginResult
            {
                Result = LoginResult.EnmLoginResultTypes.Success,
                UserID = user.UserID,
                UserName = userName,
                UserEMail = user.EMail,
                UserLanguage = user.Language,
                MLKontrolResponse = new MLKontrolResponse { Liste = Texts }
            };
            response.UserInfo = new UserInfo
            {
                UserID = user.UserID,
                EMail = user.EMail,
                UserName = userName,
                Name = user.Name,
                AccessToken = session.Token,
                Language = user.Language,
                SubUserInfo = WorkerInfo(State(user).Worker)
            };
            response.RedirectPanelType = user.RedirectPanelType;
            return Json(response);
        }

        public IResult ForgotPassword(HttpContext ctx, ForgotPasswordRequest request)
        {
            string name = (request.UserName ?? "").Trim();
            bool exists = name != "" && Users.Any(u => string.Equals(u.EMail, name, StringComparison.OrdinalIgnoreCase) || u.Phone == name || u.Code == name);
            ResponseEntityBase response = new ResponseEntityBase();
            response.AlertMessage = new AlertMessage(exists ? EnmAlertMessageTypes.Success : EnmAlertMessageTypes.Error, Text(Settings.DefaultLanguage, exists ? "SifreGonderildi" : "KullaniciYok", name));
            return Json(response);
        }

        /// <summary>
        /// A customer's registration, in the app's four steps, each with the TCKN as UserName and
        /// the step's value as Password: 1 finds the customer and answers his masked e-mail; 2
        /// checks the e-mail and mails a code (written to the server's output, the stand-in's mail
        /// box); 3 checks the code; 4 sets the password.
        /// </summary>
        public IResult Register(int part, LoginRequest request)
        {
            string value = (request.Password ?? "").Trim();
            UserData user = Users.FirstOrDefault(u => u.TCKN != null && u.TCKN == (request.UserName ?? "").Trim());
            string failure = user == null || user.Password != null ? "KayitBulunamadi"
                : part == 2 && !string.Equals(value, user.EMail, StringComparison.OrdinalIgnoreCase) ? "KayitEPostaUyusmuyor"
                : part == 3 && (!RegisterCodes.ContainsKey(user.UserID) || RegisterCodes[user.UserID] != value) ? "KayitKodHatali"
                : part == 4 && (!RegisterCodes.ContainsKey(user.UserID) || RegisterCodes[user.UserID] != null) ? "KayitKodHatali"
                : null;
            ResponseEntityBase response = new ResponseEntityBase();
            if (failure != null)
            {
                response.AlertMessage = new AlertMessage(EnmAlertMessageTypes.Error, Text(Settings.DefaultLanguage, failure));
                return Json(response);
            }
            string message = part == 1 ? user.EMail.Substring(0, 1) + "***" + user.EMail.Substring(user.EMail.IndexOf('@')) : Text(Settings.DefaultLanguage, "KayitAdim" + part);
            if (part == 2)
            {
                RegisterCodes[user.UserID] = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
                Console.WriteLine("Mail to " + user.EMail + ": code " + RegisterCodes[user.UserID]);
            }
            else if (part == 3)
            {
                RegisterCodes[user.UserID] = null;
            }
            else if (part == 4)
            {
                user.Password = value;
                RegisterCodes.Remove(user.UserID);
            }
            response.AlertMessage = new AlertMessage(EnmAlertMessageTypes.Success, message);
            return Json(response);
        }

        public IResult Logout(HttpContext ctx, RequestEntityBase request)
        {
            Sessions.Remove(SessionOf(ctx).Token);
            return Json(new ResponseEntityBase());
        }

        /// <summary>
        /// The menu of the panel asked for (PanelType 1 Intranet, else ERP); a terminal gets the
        /// Terminal menu when menus.json has one.
        /// </summary>
        public IResult Menu(HttpContext ctx, RequestEntityBase request)
        {
            string key = request.PanelType == 1 ? "Intranet" : "ERP";
            if (SessionOf(ctx).User.IsTerminal && Menus.ContainsKey("Terminal"))
            {
                key = "Terminal";
            }
            return Json(Menus[key]);
        }

        public IResult FillList(HttpContext ctx, FillListFieldRequest request)
        {
            return Json(Choose(request.ObjectModelItemID.ToString(), request.ParentValue, null));
        }

        /// <summary>
        /// The options of a list (options.json, by DBID) for a parent value: those without a parent
        /// ("pid") and those of that parent; selected as the field's value says, else as the data.
        /// </summary>
        List<ListItem> Choose(string key, int? parentValue, UIOMIListField field)
        {
            List<ListItem> options;
            if (!Options.TryGetValue(key, out options))
            {
                return new List<ListItem>();
            }
            return options.Where(o => o.PID == null || o.PID == parentValue)
                .Select(o => new ListItem(o.Text, o.Value, field?.Value != null ? IsSelected(field, o.Value) : o.Selected, null, o.ReadOnly, o.Code))
                .ToList();
        }

        /// <summary>
        /// Options of the control whose text holds the term, or the one whose value is SelectedValue.
        /// </summary>
        public IResult AutoComplete(HttpContext ctx, AutoCompleteRequest request)
        {
            List<ListItem> options = Options.GetValueOrDefault(request.ControlID.ToString()) ?? new List<ListItem>();
            IEnumerable<ListItem> found = options.Where(o => !string.IsNullOrEmpty(o.Value) && (request.ParentValue == null || o.PID == null || o.PID == request.ParentValue));
            AutoCompleteResponse response = new AutoCompleteResponse();
            if (!string.IsNullOrEmpty(request.SelectedValue))
            {
                found = found.Where(o => o.Value == request.SelectedValue);
            }
            else
            {
                string term = (request.Term ?? "").Trim();
                found = found.Where(o => o.Text.Contains(term, StringComparison.CurrentCultureIgnoreCase));
                response.ContainsExactMatchTerm = found.Any(o => string.Equals(o.Text, term, StringComparison.CurrentCultureIgnoreCase));
            }
            response.ItemList = found.Take(20).Select(o => new AutoCompleteItem(o.Text, o.Value)).ToList();
            return Json(response);
        }

        public IResult SetLocation(HttpContext ctx, LocationUpdateRequest request)
        {
            State(SessionOf(ctx).User).Location = request.Location;
            return Json(new ExecutionResult { Result = request.Location != null });
        }

        /// <summary>
        /// The first splash notice this user has not been given yet, then none.
        /// </summary>
        public IResult NextSplash(HttpContext ctx)
        {
            UserState state = State(SessionOf(ctx).User);
            SplashData next = Splash.FirstOrDefault(n => !state.SplashSeen.Contains(n.ID));
            if (next != null)
            {
                state.SplashSeen.Add(next.ID);
            }
            return Json(new OSMobileAppSplashNotificationResponse { NotificationData = next?.Notification });
        }

        public IResult RegisterPushToken(HttpContext ctx, RegisterPushNotificationTokenRequest request)
        {
            ResponseEntityBase response = new ResponseEntityBase();
            if (string.IsNullOrEmpty(request.DeviceID) || string.IsNullOrEmpty(request.Token))
            {
                response.Status = EnmResponseStatus.Error;
            }
            else
            {
                PushTokens[request.DeviceID] = request;
            }
            return Json(response);
        }

        public IResult RawPrintContent(HttpContext ctx, RawPrintContentRequest request)
        {
            PrintJobData job = PrintJobs.FirstOrDefault(j => j.GUID == request.CoreBufferParameterGUID);
            RawPrintContentResponse response = new RawPrintContentResponse();
            if (job == null)
            {
                response.Status = EnmResponseStatus.Error;
                response.AlertMessage = new AlertMessage(EnmAlertMessageTypes.Error, Text(SessionOf(ctx).User.Language, "YaziciIsiYok"));
                return Json(response);
            }
            response.PrinterName = job.PrinterName;
            response.PrinterAddress = job.PrinterAddress;
            response.RawContent = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat(job.Content, Math.Max(1, request.CopyCount)))));
            return Json(response);
        }

        /// <summary>
        /// A product by its ID (the autocomplete value), code or EAN, with its stock in the
        /// warehouse KonumID, or in all when none is given.
        /// </summary>
        public IResult ProductInfo(HttpContext ctx, SYUrunBilgisiRequest request)
        {
            string key = string.IsNullOrEmpty(request.UrunAramaID) ? request.UrunID.ToString() : request.UrunAramaID;
            ProductData product = Products.FirstOrDefault(p => p.ID.ToString() == key || p.Kodu == key || p.EAN == key);
            SYUrunBilgisiResponse response = new SYUrunBilgisiResponse();
            if (product == null)
            {
                response.Status = EnmResponseStatus.Error;
                response.AlertMessage = new AlertMessage(EnmAlertMessageTypes.Error, Text(SessionOf(ctx).User.Language, "UrunYok"));
                return Json(response);
            }
            decimal stock = request.KonumID.HasValue ? product.Stok.GetValueOrDefault(request.KonumID.Value.ToString()) : product.Stok.Values.Sum();
            response.ID = product.ID;
            response.Kodu = product.Kodu;
            response.Adi = product.Adi;
            response.EAN = product.EAN;
            response.BirimKodu = product.BirimKodu;
            response.BirimAdi = product.BirimAdi;
            response.StokMiktari = stock.ToString(CultureInfo.InvariantCulture);
            response.MusaitStokMiktari = response.StokMiktari;
            response.UrunGrubuListe = product.UrunGrubu.Select(g => g.ToString()).ToList();
            response.UrunGrubuStr = string.Join(",", product.UrunGrubu);
            return Json(response);
        }

        /// <summary>
        /// The next code of the first series whose supply source is flagged 1 in the request and
        /// whose product group is among UrunGrubuStr; an empty reply when none fits.
        /// </summary>
        public IResult CompanyCode(HttpContext ctx, SYUrunUygunFirmaKoduRequest request)
        {
            string[] groups = (request.UrunGrubuStr ?? "").Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
            CompanyCodeData code = CompanyCodes.FirstOrDefault(c => groups.Contains(c.UrunGrubuID.ToString())
                && (typeof(SYUrunUygunFirmaKoduRequest).GetProperty("TedarikKaynagi" + c.TedarikKaynagi)?.GetValue(request) as int?) == 1);
            SYUrunUygunFirmaKoduResponse response = new SYUrunUygunFirmaKoduResponse();
            if (code != null)
            {
                response.FirmaKoduPrefix = code.Prefix;
                response.FirmaKoduInt = code.SonNumara + 1;
                response.FirmaKoduIntStr = response.FirmaKoduInt.ToString().PadLeft(code.Basamak, '0');
                response.FirmaKodu = code.Prefix + response.FirmaKoduIntStr;
                response.UrunFirmaKoduID = code.ID;
                response.SiradakiKod = true;
            }
            return Json(response);
        }
    }
}
