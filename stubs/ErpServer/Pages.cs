/*
 * Answers the app's page, form, list, row-action, upload, download, worker and data-source
 * requests from JSON data, filling "{Key}" placeholders in templates from the session's names, URL
 * segments, posted fields or row values. Handle is the entry point: it gathers query and form
 * fields into one posted dictionary, then tries, in this order, an upload, a page's form or
 * list-filter post URL, a row action, /CloseModal, a page by URL and a Data/web file, and
 * otherwise answers 404 text. PostForm keeps posted values per user and page URL (or sets the
 * terminal's worker on a worker login), and RenderPage and SavedLines read those values back
 * later. Row actions change or remove rows of the shared Lists in place and add print jobs to
 * PrintJobs, so later list and filter replies show those changes.
 */
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using CYSANOR.PortableCore.Membership;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using Microsoft.AspNetCore.StaticFiles;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static CYSANOR.PortableCore.ResponseEntities.AlertMessage;

namespace ErpServer
{
    /// <summary>
    /// Pages by URL, form and list-filter posts, row actions (delete and Submit links), uploads
    /// and downloads, web pages, the terminal's workers and the data-source picker.
    /// </summary>
    public partial class Server
    {
        static readonly Regex Placeholder = new Regex(@"\{([A-Za-z0-9_.]+)\}");

        static readonly string[] NotKept = { "hfResponseType", "StreamContent", "Confirmed" };

        /// <summary>
        /// Puts the values of vars for the {Key} names in text; unknown names stay as they are.
        /// </summary>
        static string FillText(string text, Dictionary<string, string> vars)
        {
            return Placeholder.Replace(text, m => vars.GetValueOrDefault(m.Groups[1].Value) ?? m.Value);
        }

        /// <summary>
        /// A copy of a JSON template with its strings filled from vars.
        /// </summary>
        static JObject Fill(JObject template, Dictionary<string, string> vars)
        {
            JObject copy = (JObject)template.DeepClone();
            foreach (JValue value in copy.Descendants().OfType<JValue>().Where(v => v.Type == JTokenType.String).ToList())
            {
                value.Value = FillText((string)value.Value, vars);
            }
            return copy;
        }

        /// <summary>
        /// The names a page or reply may use: the user's, the terminal worker's, today, plus more.
        /// </summary>
        Dictionary<string, string> Vars(Session session, Dictionary<string, string> more = null)
        {
            UserState state = State(session.User);
            return new Dictionary<string, string>(more ?? new Dictionary<string, string>())
            {
                ["User.Name"] = session.User.Name,
                ["User.UserName"] = session.User.IsTerminal ? session.User.Code : session.User.EMail,
                ["User.Location"] = state.Location == null ? "" : string.Format(CultureInfo.InvariantCulture, "{0:0.#####}, {1:0.#####}", state.Location.Latitude, state.Location.Longitude),
                ["Worker.Name"] = state.Worker?.Name ?? "",
                ["Today"] = DateTime.Now.ToString("dd.MM.yyyy"),
                ["BaseUrl"] = Settings.Urls ?? ""
            };
        }

        /// <summary>
        /// The values of a URL's "{Name}" segments when it matches the template, else null.
        /// </summary>
        static Dictionary<string, string> MatchUrl(string template, string path)
        {
            string[] parts = template.Trim('/').Split('/');
            string[] segments = path.Trim('/').Split('/');
            if (parts.Length != segments.Length)
            {
                return null;
            }
            Dictionary<string, string> values = new Dictionary<string, string>();
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].StartsWith("{") && parts[i].EndsWith("}"))
                {
                    values[parts[i].Substring(1, parts[i].Length - 2)] = Uri.UnescapeDataString(segments[i]);
                }
                else if (!string.Equals(parts[i], segments[i], StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
            }
            return values;
        }

        static IEnumerable<UIObjectModelItemBase> Flatten(IEnumerable<UIObjectModelItemBase> items)
        {
            return (items ?? Enumerable.Empty<UIObjectModelItemBase>()).SelectMany(i => new[] { i }.Concat(Flatten(i.Children)));
        }

        /// <summary>
        /// The key a field is posted under (jobs.md B.6): its Code, plus "Prop.StringValue" unless
        /// its DataType is empty, string, int or EncryptedInt.
        /// </summary>
        static string PostName(UIObjectModelItemBase item)
        {
            string[] plain = { "string", "int", "EncryptedInt" };
            return string.IsNullOrEmpty(item.DataType) || plain.Contains(item.DataType) ? item.Code : item.Code + "Prop.StringValue";
        }

        static string Posted(Dictionary<string, string> posted, string code)
        {
            return new[] { code, code + "Prop.StringValue" }.Select(posted.GetValueOrDefault).FirstOrDefault(v => !string.IsNullOrWhiteSpace(v));
        }

        static bool IsSelected(UIOMIListField list, string value)
        {
            return list is UIOMIMultiSelectList ? (list.Value ?? "").Split(',').Contains(value) : list.Value == value;
        }

        /// <summary>
        /// Shows a posted value in its field: check box and switch "on" -> "1", list entries
        /// selected by value.
        /// </summary>
        static void ShowValue(UIObjectModelItemBase item, string value)
        {
            if (item is UIOMICheckBox || item is UIOMISwitch)
            {
                value = value == "on" || value == "1" ? "1" : "0";
            }
            if (item is UIOMISwitch)
            {
                ((UIOMISwitch)item).Checked = value == "1";
            }
            item.Value = value;
            if (item is UIOMIListField && ((UIOMIListField)item).ListItems != null)
            {
                foreach (ListItem entry in ((UIOMIListField)item).ListItems)
                {
                    entry.Selected = IsSelected((UIOMIListField)item, entry.Value);
                }
            }
        }

        PageData FindPage(string path, out Dictionary<string, string> urlValues)
        {
            foreach (PageData page in Pages)
            {
                urlValues = MatchUrl(page.Url, path);
                if (urlValues != null)
                {
                    return page;
                }
            }
            urlValues = null;
            return null;
        }

        /// <summary>
        /// A page's object model with the names filled in, the values this user last posted to it
        /// shown, DBIDs sent, and list options without their own entries taken from options.json
        /// for the parent field's value.
        /// </summary>
        UIMobileRenderingResponse RenderPage(Session session, PageData page, Dictionary<string, string> urlValues)
        {
            UserState state = State(session.User);
            UIObjectModel model = Fill(page.ObjectModel, Vars(session, urlValues)).ToObject<UIObjectModel>(Serializer);
            List<UIObjectModelItemBase> items = Flatten(model.Children).ToList();
            Dictionary<string, string> values = state.PageValues.GetValueOrDefault(page.Url) ?? new Dictionary<string, string>();
            foreach (UIObjectModelItemBase item in items)
            {
                item.RenderID = item.DBID != 0;
                if (!string.IsNullOrEmpty(item.Code) && values.ContainsKey(PostName(item)))
                {
                    ShowValue(item, values[PostName(item)]);
                }
            }
            foreach (UIOMIListField list in items.OfType<UIOMIListField>().Where(l => l.ListItems == null && !(l is UIOMITextFieldAutoComplete)))
            {
                UIObjectModelItemBase parent = items.FirstOrDefault(i => !string.IsNullOrEmpty(list.ParentItemCode) && i.Code == list.ParentItemCode);
                int parentValue;
                list.ListItems = Choose(list.DBID.ToString(), parent != null && int.TryParse(parent.Value, out parentValue) ? parentValue : null, list);
            }
            return new UIMobileRenderingResponse { ObjectModel = model, SubUserInfo = WorkerInfo(state.Worker) };
        }

        /// <summary>
        /// Every URL without an endpoint of its own. Multipart posts: an upload (Filedata part), a
        /// form post or a list-filter post by the pages' post URLs, or a row action. Other requests
        /// (GET, or a JSON POST retried after a token refresh): a row action, a page, /CloseModal,
        /// or a web page of Data/web.
        /// </summary>
        public async Task<IResult> Handle(HttpContext ctx)
        {
            Session session = SessionOf(ctx);
            string path = ctx.Request.Path.Value ?? "/";
            Dictionary<string, string> posted = ctx.Request.Query.ToDictionary(q => q.Key, q => q.Value.ToString());
            if (ctx.Request.HasFormContentType)
            {
                // An empty form comes from the client as one section without headers, which ASP.NET
                // refuses to read.
                IFormCollection form = FormCollection.Empty;
                try
                {
                    form = await ctx.Request.ReadFormAsync();
                }
                catch (InvalidDataException)
                {
                }
                if (form.Files["Filedata"] != null)
                {
                    return await Upload(form.Files["Filedata"]);
                }
                foreach (KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues> field in form)
                {
                    posted[field.Key] = field.Value.FirstOrDefault() ?? "";
                }
                foreach (PageData page in Pages)
                {
                    FormData post = page.Forms.FirstOrDefault(f => MatchUrl(f.Key, path) != null).Value;
                    if (post != null)
                    {
                        Console.WriteLine("Form post " + path + ": " + string.Join(", ", posted.Select(p => p.Key + "=" + p.Value)));
                        return PostForm(session, page, post, posted);
                    }
                    string gridCode = page.Lists.FirstOrDefault(l => MatchUrl(l.Key, path) != null).Value;
                    if (gridCode != null)
                    {
                        return Json(new UIMobileRenderingResponse { GridViewResponse = FilterList(gridCode, posted, SavedLines(session, page, gridCode) ?? Lists[gridCode].Rows) });
                    }
                }
            }
            IResult action = RowAction(session, path, posted);
            if (action != null)
            {
                return action;
            }
            if (!ctx.Request.HasFormContentType)
            {
                if (path.Equals("/CloseModal", StringComparison.OrdinalIgnoreCase))
                {
                    return Json(new UIMobileRenderingResponse());
                }
                Dictionary<string, string> urlValues;
                PageData page = FindPage(path, out urlValues);
                if (page != null)
                {
                    return Json(RenderPage(session, page, urlValues));
                }
                string html = WebPage(session, path);
                if (html != null)
                {
                    ctx.Response.Cookies.Append("ErpToken", session.Token, new CookieOptions { HttpOnly = true });
                    return Results.Content(html, "text/html; charset=utf-8");
                }
            }
            return Results.Text(Text(session.User.Language, "SayfaYok", path), "text/plain; charset=utf-8", statusCode: 404);
        }

        /// <summary>
        /// Checks the form's required fields, keeps the posted values for the page (a worker login
        /// instead signs the worker in), and replies as the page's data says.
        /// </summary>
        IResult PostForm(Session session, PageData page, FormData form, Dictionary<string, string> posted)
        {
            string language = session.User.Language;
            List<UIObjectModelItemBase> items = Flatten(page.ObjectModel.ToObject<UIObjectModel>(Serializer).Children).ToList();
            List<string> missing = form.Required.Where(code => Posted(posted, code) == null)
                .Select(code => items.OfType<UIOMIFormField>().FirstOrDefault(i => i.Code == code)?.Label?.TrimEnd(' ', '*') ?? code)
                .ToList();
            if (missing.Count > 0)
            {
                return Json(Alert(EnmAlertMessageTypes.Error, Text(language, "ZorunluAlan", string.Join(", ", missing))));
            }
            if (form.Confirm != null && !posted.ContainsKey("Confirmed") && form.ConfirmWhen.All(w => posted.GetValueOrDefault(w.Key) == w.Value))
            {
                return Json(Fill(form.Confirm, Vars(session, posted)).ToObject<UIMobileRenderingResponse>(Serializer));
            }
            UserState state = State(session.User);
            if (form.WorkerCodeField != null)
            {
                state.Worker = session.User.Workers.FirstOrDefault(w => w.Code == Posted(posted, form.WorkerCodeField) && w.PIN == Posted(posted, form.WorkerPinField));
                if (state.Worker == null)
                {
                    return Json(Alert(EnmAlertMessageTypes.Error, Text(language, "CalisanHatali")));
                }
            }
            else
            {
                Dictionary<string, string> kept = state.PageValues.GetValueOrDefault(page.Url) ?? new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> field in posted.Where(p => !NotKept.Contains(p.Key)))
                {
                    kept[field.Key] = field.Value;
                }
                state.PageValues[page.Url] = kept;
            }
            UIMobileRenderingResponse reply = form.Reply == null ? new UIMobileRenderingResponse() : Fill(form.Reply, Vars(session, posted)).ToObject<UIMobileRenderingResponse>(Serializer);
            if (form.RenderPage)
            {
                reply.ObjectModel = RenderPage(session, page, null).ObjectModel;
            }
            reply.SubUserInfo = WorkerInfo(state.Worker);
            return Json(reply);
        }

        /// <summary>
        /// The grid lines this user last saved on the page: the value kept for the hidden field the
        /// page's form collects that grid into (CollectInputsSource, CollectInputsTarget), each
        /// line with its product's name and a new line numbered; null when none were saved.
        /// </summary>
        List<JObject> SavedLines(Session session, PageData page, string gridCode)
        {
            string field = page.ObjectModel.Descendants().OfType<JProperty>().Where(p => p.Name == "isp").Select(p => JObject.Parse((string)p.Value))
                .Where(p => (string)p["CollectInputsSource"] == gridCode).Select(p => (string)p["CollectInputsTarget"]).FirstOrDefault();
            string saved = field == null ? null : State(session.User).PageValues.GetValueOrDefault(page.Url)?.GetValueOrDefault(field);
            if (saved == null)
            {
                return null;
            }
            List<JObject> lines = JObject.Parse(saved)["ItemList"].Cast<JObject>().ToList();
            foreach (JObject line in lines)
            {
                ProductData product = Products.FirstOrDefault(p => p.ID.ToString() == (string)line["UrunID"]);
                line["UrunAdi"] = product == null ? "" : product.Kodu + " " + product.Adi;
                line["ID"] = line["ID"] ?? (lines.Max(l => (int?)l["ID"]) ?? 0) + 1;
            }
            return lines;
        }

        /// <summary>
        /// The rows of a list that every filter with a posted value lets through, as the grid reply
        /// (jobs.md B.7) for the grid of that code.
        /// </summary>
        UIOMIGridViewResponse FilterList(string gridCode, Dictionary<string, string> posted, List<JObject> all)
        {
            ListData list = Lists[gridCode];
            List<JObject> rows = all.Where(row => list.Filters.All(f => Matches(f, row, posted.GetValueOrDefault(f.Field)))).ToList();
            UIOMIGridViewResponse grid = new UIOMIGridViewResponse
            {
                GridViewContainerCode = gridCode,
                Description = list.Description,
                HeaderList = list.Columns.Select(c => c.Header).ToList(),
                RowList = rows.Select(row => new UIOMIGridViewRowResponse { CellList = list.Columns.Select(c => Cell(c, row)).ToList() }).ToList(),
                TotalRowCount = rows.Count
            };
            if (list.Summary.Count > 0)
            {
                grid.ListSummary = new ListSummaryResponse();
                grid.ListSummary.ItemList = list.Summary.Select(s => new ListSummaryItemResponse
                {
                    Title = s.Title,
                    Value = s.Column == null ? rows.Count.ToString() : rows.Sum(r => Number(r, s.Column)).ToString(CultureInfo.InvariantCulture)
                }).ToList();
            }
            return grid;
        }

        static bool Matches(FilterData filter, JObject row, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return true;
            }
            return filter.Columns.Select(c => (string)row[c] ?? "")
                .Any(cell => filter.Match == "Contains" ? cell.Contains(value.Trim(), StringComparison.CurrentCultureIgnoreCase) : cell == value);
        }

        static decimal Number(JObject row, string column)
        {
            decimal number;
            return decimal.TryParse((string)row[column], NumberStyles.Any, CultureInfo.InvariantCulture, out number) ? number : 0;
        }

        static Dictionary<string, string> RowVars(JObject row)
        {
            return row.Properties().ToDictionary(p => p.Name, p => (string)p.Value ?? "");
        }

        static UIOMIGridViewCellResponse Cell(ColumnData column, JObject row)
        {
            JObject template = column.Cell ?? new JObject { ["t"] = "{" + column.Header.Code + "}" };
            return Fill(template, RowVars(row)).ToObject<UIOMIGridViewCellResponse>(Serializer);
        }

        /// <summary>
        /// A row action whose URL matches: finds the row by the URL's values, sets (the posted
        /// values filled in), deletes or prints it, and replies; null when no action matches.
        /// </summary>
        IResult RowAction(Session session, string path, Dictionary<string, string> posted)
        {
            foreach (ListData list in Lists.Values)
            {
                foreach (RowActionData action in list.Actions)
                {
                    Dictionary<string, string> keys = MatchUrl(action.Url, path);
                    if (keys == null)
                    {
                        continue;
                    }
                    JObject row = list.Rows.FirstOrDefault(r => keys.All(k => (string)r[k.Key] == k.Value));
                    if (row == null)
                    {
                        return Json(Alert(EnmAlertMessageTypes.Error, Text(session.User.Language, "KayitYok")));
                    }
                    foreach (KeyValuePair<string, string> set in action.Set ?? new Dictionary<string, string>())
                    {
                        row[set.Key] = FillText(set.Value, posted);
                    }
                    Dictionary<string, string> vars = RowVars(row);
                    if (action.Delete)
                    {
                        list.Rows.Remove(row);
                    }
                    if (action.Print != null)
                    {
                        PrintJobData label = PrintJobs.First(j => j.GUID == action.Print);
                        PrintJobData job = new PrintJobData { GUID = Guid.NewGuid().ToString(), PrinterName = label.PrinterName, PrinterAddress = label.PrinterAddress, Content = FillText(label.Content, vars) };
                        PrintJobs.Add(job);
                        vars["PrintJob"] = job.GUID;
                    }
                    return Json(action.Reply == null ? new UIMobileRenderingResponse() : Fill(action.Reply, vars).ToObject<UIMobileRenderingResponse>(Serializer));
                }
            }
            return null;
        }

        /// <summary>
        /// Data/web/&lt;path&gt;.html with the names filled in, or null when there is none.
        /// </summary>
        string WebPage(Session session, string path)
        {
            string root = Path.GetFullPath(Path.Combine(DataFolder, "web"));
            string file = Path.GetFullPath(Path.Combine(root, path.Trim('/') + ".html"));
            if (!file.StartsWith(root + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                return null;
            }
            return FillText(File.ReadAllText(file), Vars(session).ToDictionary(v => v.Key, v => WebUtility.HtmlEncode(v.Value)));
        }

        async Task<IResult> Upload(IFormFile file)
        {
            MemoryStream content = new MemoryStream();
            await file.CopyToAsync(content);
            string id = Guid.NewGuid().ToString("N");
            Uploads[id] = new UploadedFile { FileName = Path.GetFileName(file.FileName), Content = content.ToArray() };
            return Json(new UIMobileRenderingResponse { ResultDict = new Dictionary<string, object> { ["CoreFileUploadID"] = id } });
        }

        /// <summary>
        /// An uploaded file by its ID, or a file of Data/files by name, as an attachment.
        /// </summary>
        public IResult Download(string name)
        {
            UploadedFile upload;
            if (Uploads.TryGetValue(name, out upload))
            {
                return SendFile(upload.Content, upload.FileName);
            }
            string file = Path.Combine(DataFolder, "files", Path.GetFileName(name));
            return File.Exists(file) ? SendFile(File.ReadAllBytes(file), Path.GetFileName(file)) : Results.NotFound();
        }

        static IResult SendFile(byte[] content, string fileName)
        {
            string type;
            if (!new FileExtensionContentTypeProvider().TryGetContentType(fileName, out type))
            {
                type = "application/octet-stream";
            }
            return Results.File(content, type, fileName);
        }

        static string Enc(int id)
        {
            return Convert.ToHexString(Encoding.UTF8.GetBytes("alan-" + id)).ToLowerInvariant();
        }

        static UserInfo WorkerInfo(WorkerData worker)
        {
            if (worker == null)
            {
                return null;
            }
            return new UserInfo
            {
                UserID = worker.UserID,
                UserName = worker.Code,
                Name = worker.Name,
                CalisilanTerminalAlanID = worker.TerminalAlanID,
                CalisilanTerminalAlanIDEnc = Enc(worker.TerminalAlanID),
                CalisilanTerminalAlanTipiID = worker.TerminalAlanTipiID,
                CalisilanTerminalAlanTipiIDEnc = Enc(worker.TerminalAlanTipiID)
            };
        }

        /// <summary>
        /// Signs the terminal's worker out and sends the client to the worker login page.
        /// </summary>
        public IResult WorkerLogout(HttpContext ctx)
        {
            Session session = SessionOf(ctx);
            State(session.User).Worker = null;
            UIMobileRenderingResponse reply = Alert(EnmAlertMessageTypes.Success, Text(session.User.Language, "CalisanCikis"));
            reply.CustomResultCode = "SubUserLogout";
            reply.RedirectActionUrl = Settings.WorkerLoginPage;
            return Json(reply);
        }

        /// <summary>
        /// Signs the worker of that work area out and answers with the worker login page.
        /// </summary>
        public IResult ChangeWorker(HttpContext ctx, string area, string areaType)
        {
            Session session = SessionOf(ctx);
            UserState state = State(session.User);
            if (state.Worker == null || Enc(state.Worker.TerminalAlanID) != area || Enc(state.Worker.TerminalAlanTipiID) != areaType)
            {
                return Json(Alert(EnmAlertMessageTypes.Error, Text(session.User.Language, "KayitYok")));
            }
            state.Worker = null;
            Dictionary<string, string> urlValues;
            UIMobileRenderingResponse reply = RenderPage(session, FindPage(Settings.WorkerLoginPage, out urlValues), urlValues);
            reply.CustomResultCode = "SubUserLogout";
            return Json(reply);
        }

        /// <summary>
        /// The data-source picker (J24): the options of that ID for the parent value, one row each
        /// with a link that puts the option's value into the field.
        /// </summary>
        public IResult DataSourceDetail(HttpContext ctx, string id, string parent)
        {
            string language = SessionOf(ctx).User.Language;
            int parentValue;
            List<ListItem> options = Choose(id, int.TryParse(parent, out parentValue) ? parentValue : null, null).Where(o => !string.IsNullOrEmpty(o.Value)).ToList();
            UIOMIGridViewResponse grid = new UIOMIGridViewResponse
            {
                GridViewContainerCode = "gvDataSource",
                HeaderList = new List<UIOMIGridViewCellResponse>
                {
                    new UIOMIGridViewCellResponse { Text = "", Code = "Text" },
                    new UIOMIGridViewCellResponse { Text = "", Code = "Sec", CellType = "GridViewLinkColumn" }
                },
                RowList = options.Select(o => new UIOMIGridViewRowResponse
                {
                    CellList = new List<UIOMIGridViewCellResponse>
                    {
                        new UIOMIGridViewCellResponse { Text = o.Text },
                        new UIOMIGridViewCellResponse
                        {
                            Text = Text(language, "Sec"),
                            CellParams = new Dictionary<string, object> { ["href"] = "javascript:SetSelectedDataSourceItem(" + JsonConvert.ToString(o.Text) + "," + JsonConvert.ToString(o.Value) + ")" }
                        }
                    }
                }).ToList()
            };
            UIObjectModel model = new UIObjectModel
            {
                Header = Text(language, "Secim"),
                Children = new List<UIObjectModelItemBase> { new UIOMIGridView { ItemType = "D_DataGrid", Code = "gvDataSource" } }
            };
            return Json(new UIMobileRenderingResponse { ObjectModel = model, GridViewResponse = grid });
        }
    }
}
