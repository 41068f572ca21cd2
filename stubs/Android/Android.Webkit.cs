// Stands in for Mono.Android's Android.Webkit: a WebView that fetches its page over HTTP (or reads
// a file:// path; file:///android_asset/ is the app's Assets folder) and tells its WebViewClient
// when the page starts and finishes, with the page's <title> and links; scripts and JavaScript
// interfaces are kept as given, since no script runs here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Webkit
{
    /// <summary>
    /// Marks a method that page script may call on an added JavaScript interface.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    /// <summary>
    /// Takes the result of a script.
    /// </summary>
    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    /// <summary>
    /// A request the page makes, such as following a link.
    /// </summary>
    public interface IWebResourceRequest
    {
        Android.Net.Uri Url { get; }
    }

    /// <summary>
    /// Whether a secure page may load insecure content.
    /// </summary>
    public enum MixedContentHandling
    {
        AlwaysAllow = 0,
        NeverAllow = 1,
        CompatibilityMode = 2
    }

    /// <summary>
    /// A web view's settings.
    /// </summary>
    public class WebSettings : Java.Lang.Object
    {
        internal WebSettings()
        {
        }

        public bool JavaScriptEnabled { get; set; }

        public bool DomStorageEnabled { get; set; }

        public MixedContentHandling MixedContentMode { get; set; }

        public bool BuiltInZoomControls { get; set; }

        public bool DisplayZoomControls { get; set; }

        public bool UseWideViewPort { get; set; }

        public bool AllowFileAccessFromFileURLs { get; set; }
    }

    /// <summary>
    /// The cookies web views share; the web views' one HTTP client keeps them.
    /// </summary>
    public class CookieManager : Java.Lang.Object
    {
        private CookieManager()
        {
        }

        public static CookieManager Instance { get; } = new CookieManager();

        public virtual void SetAcceptCookie(bool accept)
        {
        }

        public virtual void SetAcceptThirdPartyCookies(WebView webview, bool accept)
        {
        }
    }

    /// <summary>
    /// Hears what a web view does while it loads pages.
    /// </summary>
    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnLoadResource(WebView view, string url)
        {
        }

        /// <summary>
        /// True if the app handles the request itself and the web view is not to load it.
        /// </summary>
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            return false;
        }

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    /// <summary>
    /// Shows web pages. A load fetches the page (sending the given headers), then calls the
    /// client's OnPageStarted and OnPageFinished on the thread that asked for it, as the main
    /// thread gets them on a device; a newer load replaces one still running.
    /// </summary>
    public class WebView : View
    {
        private sealed class WebResourceRequest : IWebResourceRequest
        {
            public WebResourceRequest(string url)
            {
                Url = Android.Net.Uri.Parse(url);
            }

            public Android.Net.Uri Url { get; }
        }

        private static readonly HttpClient Http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        private WebViewClient client = new WebViewClient();
        private CancellationTokenSource loading;
        private int loads;
        private IDictionary<string, string> headers;
        private string shownUrl;

        public WebView(Context context) : base(context)
        {
        }

        public virtual WebSettings Settings { get; } = new WebSettings();

        public virtual string Title { get; private set; }

        public virtual string Url { get; private set; }

        /// <summary>
        /// The links of the page (text and address), but those that only run script.
        /// </summary>
        public IList<KeyValuePair<string, string>> Links { get; private set; } = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// The scripts given to EvaluateJavascript, in order.
        /// </summary>
        public IList<string> EvaluatedScripts { get; } = new List<string>();

        /// <summary>
        /// The objects added with AddJavascriptInterface, by their names in page script.
        /// </summary>
        public IDictionary<string, Java.Lang.Object> JavascriptInterfaces { get; } = new Dictionary<string, Java.Lang.Object>();

        public virtual void SetWebViewClient(WebViewClient client)
        {
            this.client = client;
        }

        public virtual void AddJavascriptInterface(Java.Lang.Object obj, string name)
        {
            JavascriptInterfaces[name] = obj;
        }

        public virtual void RemoveJavascriptInterface(string name)
        {
            JavascriptInterfaces.Remove(name);
        }

        public virtual void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            EvaluatedScripts.Add(script);
        }

        public virtual void LoadUrl(string url)
        {
            LoadUrl(url, null);
        }

        public virtual void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            Url = url;
            headers = additionalHttpHeaders;
            loading?.Cancel();
            loading = new CancellationTokenSource();
            Load(url, additionalHttpHeaders, ++loads, loading.Token);
        }

        /// <summary>
        /// Loads the page shown again, with the headers it was loaded with.
        /// </summary>
        public virtual void Reload()
        {
            LoadUrl(Url, headers);
        }

        /// <summary>
        /// Ends the running load: its page is not fetched, the page shown stays, and the client
        /// still hears the load finish.
        /// </summary>
        public virtual void StopLoading()
        {
            loading?.Cancel();
        }

        /// <summary>
        /// The user follows a link on the page: the client may take it, else the page loads.
        /// </summary>
        public void FollowLink(string url)
        {
            if (!client.ShouldOverrideUrlLoading(this, new WebResourceRequest(url)))
            {
                LoadUrl(url);
            }
        }

        /// <summary>
        /// Page script calls name.method(argument) on an added JavaScript interface.
        /// </summary>
        public void CallJavascriptInterface(string name, string method, string argument)
        {
            JavascriptInterfaces.TryGetValue(name, out var target);
            var function = target?.GetType().GetMethod(method, new[] { typeof(string) });
            if (function?.GetCustomAttribute<JavascriptInterfaceAttribute>() == null)
            {
                throw new InvalidOperationException(name + "." + method + " is not a function.");
            }
            function.Invoke(target, new object[] { argument });
        }

        private async void Load(string url, IDictionary<string, string> headers, int load, CancellationToken stop)
        {
            await Task.Yield();
            if (load != loads)
            {
                return;
            }
            client.OnPageStarted(this, url, null);
            var page = await FetchAsync(url, headers, stop);
            if (load != loads)
            {
                return;
            }
            if (page == null && stop.IsCancellationRequested)
            {
                // A stopped load leaves the page that was shown.
                Url = shownUrl;
                client.OnPageFinished(this, url);
                return;
            }
            shownUrl = url;
            var title = page == null ? null : Regex.Match(page, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Title = title != null && title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value).Trim() : url;
            Links = page == null ? new List<KeyValuePair<string, string>>() : Regex.Matches(page, "<a\\s[^>]*href=[\"']([^\"'#][^\"']*)[\"'][^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline)
                .Where(m => !m.Groups[1].Value.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
                .Select(m => new KeyValuePair<string, string>(WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", "")).Trim(), new System.Uri(new System.Uri(url), WebUtility.HtmlDecode(m.Groups[1].Value)).ToString()))
                .ToList();
            client.OnPageFinished(this, url);
        }

        /// <summary>
        /// The page's text; null if the load was stopped or the page could not be had.
        /// </summary>
        private static async Task<string> FetchAsync(string url, IDictionary<string, string> headers, CancellationToken stop)
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    var path = new System.Uri(url).LocalPath;
                    if (path.StartsWith("/android_asset/"))
                    {
                        path = System.IO.Path.Combine(Android.Runtime.AppPackage.Folder, "Assets", path.Substring("/android_asset/".Length));
                    }
                    return stop.IsCancellationRequested ? null : await File.ReadAllTextAsync(path, stop);
                }
                using var request = new HttpRequestMessage(HttpMethod.Get, url);
                foreach (var header in headers ?? new Dictionary<string, string>())
                {
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
                using var response = await Http.SendAsync(request, stop);
                return await response.Content.ReadAsStringAsync(stop);
            }
            catch (Exception e) when (e is HttpRequestException || e is IOException || e is OperationCanceledException || e is UriFormatException || e is InvalidOperationException)
            {
                return null;
            }
        }
    }
}
