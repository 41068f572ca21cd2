/*
 * Sends the app's HTTP calls to the server at Util.GetBaseUrl(true) or to a given base URL.
 * SendRequest posts a JSON, multipart form or single-file body, or does a GET, and turns the reply
 * into a typed response; DownloadFile streams a response body into a local file; DownloadString
 * returns a body as text. Each call builds its own HttpClient and fills its headers through
 * SetClientHeaders, which reads the shared UserManagement.UserInfo token, so the current login
 * decides the Authorization header. A ContentPage, when given, gets the busy flag and any alerts;
 * with null, requests run without UI. On a 401 for an expired or invalid token, SendRequest can
 * log in again through UserManagement and repeat itself.
 */
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using Newtonsoft.Json;
using DalroVo.Library.MultiLanguage;
using DalroVo.Models;
using DalroVo.Services;
using Plugin.DeviceInfo;
using Plugin.FilePicker.Abstractions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DalroVo.Business
{
    public class RequestManager
    {
        /// <summary>
        /// Saves the body at path into the storage folder that IFileService returns, under the name
        /// from Content-Disposition. On success Status is OK and, only when cp is not null,
        /// StatusMessage holds "filePath|mediaType". For example, a reply naming report.pdf with
        /// type application/pdf gives "&lt;folder&gt;/report.pdf|application/pdf". Any failure
        /// returns Error with StatusCode "InternalError".
        /// </summary>
        public static async Task<ResponseEntityBase> DownloadFile(ContentPage cp, string path)
        {
            var response = new ResponseEntityBase();
            try
            {
                SetViewBusy(cp, true);

                HttpClient client = new HttpClient()
                {
                    BaseAddress = new Uri(Util.GetBaseUrl(true)),
                    Timeout = TimeSpan.FromMinutes(10)
                };

                SetClientHeaders(client);

                // One leading slash is stripped and then added back, so "files/a" and "/files/a"
                // both request "/files/a".
                if (path.StartsWith("/"))
                {
                    path = path.Substring(1);
                }

                var cancellationTokenSource = new CancellationTokenSource();
                var cancellationToken = cancellationTokenSource.Token;

                // ResponseHeadersRead completes once the headers arrive, so the body is read below
                // as a stream instead of being buffered in memory first.
                var httpResponse = await client.GetAsync("/" + path, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                if (httpResponse.IsSuccessStatusCode)
                {
                    var fileName = GetLocalFileName(httpResponse.Content.Headers?.ContentDisposition?.FileName);
                    var fileType = httpResponse.Content.Headers?.ContentType?.MediaType ?? "";
                    var totalBytes = httpResponse.Content.Headers.ContentLength ?? -1L;

                    string folderPath = DependencyService.Get<IFileService>().GetStorageFolderPath("OneScreenERP");
                    // OpenStream uses FileMode.Create, so an existing file with the same name in
                    // this folder is replaced.
                    var filePath = Path.Combine(folderPath, fileName);

                    using (Stream fileStream = OpenStream(filePath))
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                        {
                            long totalRead = 0;
                            byte[] buffer = new byte[DownloadBufferSize];
                            bool isMoreDataToRead = true;
                            // Copies in chunks of at most DownloadBufferSize bytes; a read that
                            // returns 0 marks the end of the body and ends the loop.
                            do
                            {
                                cancellationToken.ThrowIfCancellationRequested();

                                var read = await stream.ReadAsync(buffer, 0, buffer.Length, cancellationToken);
                                if (read == 0)
                                {
                                    isMoreDataToRead = false;
                                }
                                else
                                {
                                    await fileStream.WriteAsync(buffer, 0, read);
                                    totalRead += read;
                                }

                            } while (isMoreDataToRead);
                        }
                    }

                    // With a null page StatusMessage stays unset, so the caller gets only the OK
                    // status and not the path.
                    if (cp != null)
                        response.StatusMessage = filePath + "|" + fileType;

                    response.Status = CYSANOR.PortableCore.Types.EnmResponseStatus.OK;
                    SetViewBusy(cp, false);
                    return response;
                }

                // A non-success status goes to the catch below, so the caller gets the same Error
                // result as for a network failure.
                throw new Exception(string.Format("The request returned with HTTP status code {0}", httpResponse.StatusCode));
            }
            catch (Exception ex)
            {
                SetViewBusy(cp, false);
                response.Status = CYSANOR.PortableCore.Types.EnmResponseStatus.Error;
                response.StatusCode = "InternalError";
                if (cp != null)
                {
                    await cp.DisplayAlert("", "Dosya indirilirken hata oluştu. Lütfen internet bağlantınızı kontrol edin.", "Tamam");
                }

                return response;
            }
        }

        /// <summary>
        /// Uses the same base URL, headers and path handling as DownloadFile and returns the body
        /// as text. The body is returned whatever the status code; null comes back only when
        /// sending or reading throws.
        /// </summary>
        public static async Task<string> DownloadString(string path)
        {
            var response = new ResponseEntityBase();
            try
            {
                HttpClient client = new HttpClient()
                {
                    BaseAddress = new Uri(Util.GetBaseUrl(true)),
                    Timeout = TimeSpan.FromMinutes(10)
                };

                SetClientHeaders(client);

                if (path.StartsWith("/"))
                {
                    path = path.Substring(1);
                }

                var cancellationTokenSource = new CancellationTokenSource();
                var cancellationToken = cancellationTokenSource.Token;

                var httpResponse = await client.GetAsync("/" + path, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await httpResponse.Content.ReadAsStringAsync();

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Turns the Content-Disposition file name into a bare local name. Backslashes become
        /// slashes so that Path.GetFileName drops any folder part whatever the platform's separator
        /// is; for example, "..\docs\a.pdf" gives "a.pdf". A missing or blank name, or one that is
        /// "." or ".." once quotes and spaces are trimmed, falls back to "tmp.zip".
        /// </summary>
        private static string GetLocalFileName(string headerFileName)
        {
            var name = Path.GetFileName((headerFileName ?? "").Replace('\\', '/'));
            if (string.IsNullOrWhiteSpace(name) || name.Trim('"', ' ') == "." || name.Trim('"', ' ') == "..")
                return "tmp.zip";
            return name;
        }

        /// <summary>
        /// Opens the target for exclusive writing, creating or truncating it, with the same buffer
        /// size as the read loop.
        /// </summary>
        private static Stream OpenStream(string path)
        {
            return new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None, DownloadBufferSize);
        }

        /// <summary>
        /// Used both for the read buffer in DownloadFile and for the FileStream buffer in
        /// OpenStream.
        /// </summary>
        static readonly int DownloadBufferSize = 4095;

        /// <summary>
        /// Sends req, form fields or a file to path and deserializes the reply as T. The body is
        /// picked in this order: FormVariables, then File or FileContent, then req as JSON. With
        /// Get, the body is built but never sent. HTTP and network failures come back as a new T
        /// with Error status when T derives from ResponseEntityBase.
        /// </summary>
        public static async Task<T> SendRequest<T>(ContentPage cp, string path, RequestEntityBase req, bool Get = false, List<KeyValuePair<string, string>> FormVariables = null, FileData File = null, byte[] FileContent = null, string FileName = null, bool ShowLoadingIndicator = true, string ServerBaseUrlParam = null, int? TimeoutSeconds = null)
        {
            var responseText = "";

            try
            {
                // The platform and app details go into the JSON body here. SetClientHeaders also
                // sends them as headers on every request. Platforms other than iOS and Android
                // leave DeviceType unchanged.
                if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
                    req.DeviceType = 0;
                else if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
                    req.DeviceType = 1;

                req.AppVersion = CrossDevice.App.Version;
                req.AppType = App.AppType;
                req.PanelType = App.PanelType;

                SetViewBusy(cp, ShowLoadingIndicator);

                var httpClientHandler = new HttpClientHandler();

                HttpClient client = new HttpClient(httpClientHandler);
                var baseUrl = ServerBaseUrlParam ?? DalroVo.Models.Util.GetBaseUrl(true);
                if (baseUrl.EndsWith("/"))
                    baseUrl = baseUrl.Substring(0, baseUrl.Length - 1);

                client.BaseAddress = new Uri(baseUrl);
                // Defaults to 120 seconds; a file upload resets it to 10 minutes further down,
                // whatever TimeoutSeconds was.
                client.Timeout = TimeSpan.FromSeconds(TimeoutSeconds ?? 120);

                var requestType = "";

                HttpContent content = null;

                if (FormVariables != null)
                {
                    content = new MultipartFormDataContent();
                    foreach (var pair in FormVariables)
                    {
                        // A null value is sent as an empty field rather than skipped.
                        var stringContent = pair.Value ?? "";
                        (content as MultipartFormDataContent).Add(new StringContent(stringContent), pair.Key);
                    }
                    requestType = "Form";
                }
                else if (File != null || FileContent != null)
                {
                    requestType = "File";

                    string fileName = "";
                    // File takes precedence over FileContent; FileName is used only together with
                    // FileContent.
                    if (File != null)
                    {
                        content = new ByteArrayContent(File.DataArray);
                        fileName = File.FileName;
                    }
                    else if (FileContent != null)
                    {
                        content = new ByteArrayContent(FileContent);
                        fileName = FileName;
                    }

                    // The single part is named "Filedata", carries the caller's file name and is
                    // sent as raw octet-stream.
                    content.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                    {
                        Name = "Filedata",
                        FileName = fileName
                    };
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

                    client.Timeout = TimeSpan.FromMinutes(10);
                }
                else
                {
                    requestType = "JSON";
                    content = new StringContent(
                        JsonConvert.SerializeObject(req),
                        Encoding.UTF8,
                        "application/json");
                }

                SetClientHeaders(client);

                if (path.StartsWith("/"))
                {
                    path = path.Substring(1);
                }

                HttpResponseMessage response;

                if (Get)
                    response = await client.GetAsync("/" + path);
                else if (requestType == "File")
                {
                    // The ByteArrayContent becomes the only part of a multipart body, so its
                    // form-data disposition headers serve as the part headers.
                    var formContent = new MultipartFormDataContent();
                    formContent.Add(content);
                    response = await client.PostAsync("/" + path, formContent);
                }
                else
                {
                    response = await client.PostAsync("/" + path, content);
                }

                // A 403 body is parsed as T like a success. A 403 body that doesn't parse ends in
                // the catch below as InternalError.
                if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    responseText = await response.Content.ReadAsStringAsync();

                    T _response = JsonConvert.DeserializeObject<T>(responseText, new JsonConverter[] { UIObjectModelItemBase.StandartJsonConverter });

                    if (_response is ResponseEntityBase)
                    {
                        var r = _response as ResponseEntityBase;

                        // Any status other than Error becomes OK, so callers only need to tell OK
                        // from Error.
                        if (r.Status != CYSANOR.PortableCore.Types.EnmResponseStatus.Error)
                        {
                            r.Status = CYSANOR.PortableCore.Types.EnmResponseStatus.OK;
                        }
                        else if (r.Status == CYSANOR.PortableCore.Types.EnmResponseStatus.Error)
                        {
                            // For an Error reply, the same text is read again as a plain
                            // ResponseEntityBase with JSONLongNameContractResolver, and its
                            // version and message fields drive the alerts below. Only ShowMessage
                            // is copied back onto the returned object, with null turned into
                            // false.
                            JsonSerializerSettings settings = new JsonSerializerSettings();
                            settings.ContractResolver = new JSONLongNameContractResolver();
                            r = JsonConvert.DeserializeObject<ResponseEntityBase>(responseText, settings);

                            if (r.ShowMessage.HasValue)
                            {
                                if (r.ShowMessage.Value == true && cp != null)
                                {
                                    // With ShowNewVersion set, the alert offers a download and
                                    // opens NewVersionDownloadLink if the user accepts; otherwise
                                    // it only shows the message.
                                    if (r.ShowNewVersion.HasValue && r.ShowNewVersion.Value == true)
                                    {
                                        if (await cp.DisplayAlert(r.VersionMessageTitle, r.VersionMessage, ML.GetText("Indir"), ML.GetText("Iptal")))
                                        {
                                            Device.OpenUri(new Uri(r.NewVersionDownloadLink));
                                        }
                                    }
                                    else
                                    {
                                        await cp.DisplayAlert(r.VersionMessageTitle, r.VersionMessage, ML.GetText("Tamam"));
                                    }
                                }
                            }

                            if (r.InvalidVersion.HasValue && r.InvalidVersion.Value == true)
                            {
                                r.Status = CYSANOR.PortableCore.Types.EnmResponseStatus.Error;
                            }

                            (_response as ResponseEntityBase).ShowMessage = r.ShowMessage ?? false;

                            SetViewBusy(cp, false);
                        }
                    }

                    return _response;
                }

                SetViewBusy(cp, false);

                // Reached for every other status. T needs a public parameterless constructor here.
                // A T that does not derive from ResponseEntityBase comes back as a bare new
                // instance with no error details.
                T errResponse = (T)Activator.CreateInstance(typeof(T));
                if (errResponse is ResponseEntityBase)
                {
                    var r = errResponse as ResponseEntityBase;
                    r.Status = CYSANOR.PortableCore.Types.EnmResponseStatus.Error;
                    r.StatusCode = response.StatusCode.ToString();
                    r.StatusMessage = await response.Content.ReadAsStringAsync();
                    // Only a 401 whose body is exactly "ExpiredToken" or "InvalidToken" counts as
                    // a token failure; any other error body is shown in a plain alert.
                    var invalidToken = response.StatusCode == HttpStatusCode.Unauthorized && (r.StatusMessage == "ExpiredToken" || r.StatusMessage == "InvalidToken");

                    if (cp != null && invalidToken)
                    {
                        string userName = UserManagement.GetUserNameFromAccountStore();
                        if (!String.IsNullOrEmpty(userName))
                        {
                            string password = UserManagement.GetPasswordFromAccountStore();
                            // Logs in again with the stored credentials and TokenRefresh set, then
                            // retries the same call.
                            var loginResult = await UserManagement.LoginAsync(userName, password, cp, true, true);
                            // If the silent login fails, the code falls through and returns this
                            // Error response with no alert, because invalidToken is still true.
                            if (loginResult == true)
                                return await SendRequest<T>(cp, path, req, Get, FormVariables, File, FileContent, FileName, ShowLoadingIndicator, ServerBaseUrlParam, TimeoutSeconds);
                        }
                    }

                    if (cp != null && !invalidToken)
                        await cp.DisplayAlert("", r.StatusMessage, "Tamam");
                }
                return errResponse;
            }
            catch (Exception ex)
            {
                SetViewBusy(cp, false);

                // Any exception from building, sending or parsing, timeouts included, ends here
                // with StatusCode "InternalError" and a localized alert when a page is given.
                T errResponse = (T)Activator.CreateInstance(typeof(T));
                if (errResponse is ResponseEntityBase)
                {
                    var r = (ResponseEntityBase)(object)errResponse;
                    r.Status = CYSANOR.PortableCore.Types.EnmResponseStatus.Error;
                    r.StatusCode = "InternalError";
                    if (cp != null)
                    {
                        await cp.DisplayAlert("", ML.GetText("IstekGondermeHata"), ML.GetText("Ok"));
                    }
                }
                return errResponse;
            }
        }

        /// <summary>
        /// Every busy-state change in this class goes through here, so a null page is skipped
        /// instead of throwing.
        /// </summary>
        static void SetViewBusy(ContentPage cp, bool IsBusy)
        {
            if (cp != null)
                cp.IsBusy = IsBusy;
        }

        /// <summary>
        /// Fills the headers of a newly built client. The Authorization value is the bare access
        /// token from UserManagement.UserInfo, and it is left out when no user is set, for example
        /// after LogoutComplete. App.AppType goes out under both MobileAppType and AppType.
        /// </summary>
        static void SetClientHeaders(HttpClient client)
        {
            client.DefaultRequestHeaders.Add("MobileRequest", "1");

            if (UserManagement.UserInfo != null && !string.IsNullOrEmpty(UserManagement.UserInfo.AccessToken))
                client.DefaultRequestHeaders.Add("Authorization", UserManagement.UserInfo.AccessToken);

            client.DefaultRequestHeaders.Add("MobileAppType", App.AppType);

            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
                client.DefaultRequestHeaders.Add("DeviceType", "0");
            else if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
                client.DefaultRequestHeaders.Add("DeviceType", "1");

            client.DefaultRequestHeaders.Add("AppVersion", CrossDevice.App.Version);
            client.DefaultRequestHeaders.Add("AppType", App.AppType);
        }
    }
}
