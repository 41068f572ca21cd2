/*
 * Android web view renderer and its WebViewClient for TORSATRAWebView. The renderer turns on
 * JavaScript, DOM storage and cookies, attaches the client and a JSBridge named "jsBridge", and
 * loads a local file, a PDF through the bundled pdf.js viewer, or a URL with the element's
 * headers. The client sends external, mailto and tel links to other apps and lets the element
 * cancel a page as it starts. On each page that finishes, it injects InvokeExecuteJSAction, which
 * forwards its data to jsBridge.
 */
using Android.Content;
using Android.Graphics;
using Android.Webkit;
using OneScreenERPMobileApp.Droid;
using OneScreenERPMobileApp.Droid.Services;
using DalroVo.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Java.Lang;
using DalroVo.Models;

[assembly: ExportRenderer(typeof(TORSATRAWebView), typeof(TORSATRAWebViewRenderer))]
namespace OneScreenERPMobileApp.Droid
{
    internal class TORSATRAWebViewClient : WebViewClient
    {

        /// <summary>
        /// Gives the client access to the renderer's element for the page callbacks.
        /// </summary>
        private readonly TORSATRAWebViewRenderer webViewRenderer;
        /// <summary>
        /// The script to run after each page finishes; it is null when the one-argument constructor
        /// is used.
        /// </summary>
        private readonly string _javascript;
        /// <summary>
        /// Set when the element cancels the page that is loading; OnPageFinished then skips that
        /// page's callbacks.
        /// </summary>
        public bool StoppedLoading = false;

        internal TORSATRAWebViewClient(TORSATRAWebViewRenderer webViewRenderer)
        {
            this.webViewRenderer = webViewRenderer;
        }
        internal TORSATRAWebViewClient(TORSATRAWebViewRenderer webViewRenderer, string javascript)
        {
            this.webViewRenderer = webViewRenderer;
            this._javascript = javascript;
        }

        public override void OnLoadResource(global::Android.Webkit.WebView view, string url)
        {
            if (!url.Contains("MobileWebViewRequest=1"))
            {
                // Uses '&' when a query string already exists and '?' otherwise. For example,
                // "a.html?x=1" becomes "a.html?x=1&MobileWebViewRequest=1" and "a.html" becomes
                // "a.html?MobileWebViewRequest=1".
                url = url + (url.Contains("?") ? "&" : "?") + "MobileWebViewRequest=1";
            }
            base.OnLoadResource(view, url);
        }
        public override bool ShouldOverrideUrlLoading(global::Android.Webkit.WebView view, IWebResourceRequest request)
        {
            var url = request.Url.ToString();

            // If we don't intervene, the WebViewRenderer will take care of loading the URL
            if ((url.StartsWith("http") || url.StartsWith("mailto:") || url.StartsWith("tel:"))
                && (!url.StartsWith(Util.GetBaseUrl(true)) || (url.StartsWith(Util.GetBaseUrl(true)) && url.Contains("complex-types/file-upload/mobile-download"))))
            {
                // Returning true below keeps the WebView from loading the link; an ACTION_VIEW
                // intent opens it in whatever app handles the scheme. The "http" prefix also
                // matches https, and the app's own base URL goes out only for the mobile-download
                // path.
                var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(url));
                view.Context.StartActivity(intent);
                return true;
            }

            return false;
        }

        public override void OnPageStarted(global::Android.Webkit.WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            // The element returns true to cancel this page.
            var result = webViewRenderer.element.OnPageStarted(url);
            // Set for each page, so a page the element canceled does not skip the pages after it.
            StoppedLoading = false;
            if (result)
            {
                view.StopLoading();
                StoppedLoading = true;
            }
        }

        public override void OnPageFinished(global::Android.Webkit.WebView view, string url)
        {
            if (!StoppedLoading)
            {
                // page load was not canceled
                base.OnPageFinished(view, url);
                webViewRenderer.element.PageTitle = view.Title;
                webViewRenderer.element.OnPageFinished(url);
                // Defines InvokeExecuteJSAction in the page after each load, so page scripts can
                // reach the jsBridge object added in the renderer.
                view.EvaluateJavascript(_javascript, null);
            }
        }
    }

    public class TORSATRAWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// The "jsBridge" name here must match the name passed to AddJavascriptInterface below.
        /// </summary>
        private const string JavascriptFunction = "function InvokeExecuteJSAction(data){ jsBridge.InvokeExecuteJSAction(data);}";
        public TORSATRAWebView element;
        public TORSATRAWebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);
            var webView = Control;
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.Settings.MixedContentMode = MixedContentHandling.CompatibilityMode;
            element = (TORSATRAWebView)Element;
            CookieManager.Instance.SetAcceptCookie(true);
            CookieManager.Instance.SetAcceptThirdPartyCookies(webView, true);
            if (e.OldElement != null)
            {
                // The old element's bridge and resources are released before the new element is
                // attached, so one renderer does not keep a bridge for an element it no longer
                // shows.
                Control.RemoveJavascriptInterface("jsBridge");
                ((TORSATRAWebView)e.OldElement).Cleanup();
            }

            if (e.NewElement != null)
            {
                // The client gets the bridge function as its script and runs it on each finished
                // page.
                Control.SetWebViewClient(new TORSATRAWebViewClient(this, "javascript: " + JavascriptFunction));
                Control.AddJavascriptInterface(new JSBridge(this), "jsBridge");
                Control.Settings.BuiltInZoomControls = true;
                Control.Settings.DisplayZoomControls = true;
                Control.Settings.UseWideViewPort = true;
                if (element.IsInternalFile)
                {
                    Control.Settings.AllowFileAccessFromFileURLs = true;
                    if (element.FileType == "application/pdf")
                    {
                        Control.LoadUrl($"file:///android_asset/pdfjs/web/viewer.html?file={$"file://{element.FilePath}"}");
                    }
                    else
                    {
                        Control.LoadUrl($"file://{element.FilePath}");
                    }
                }
                else
                {
                    // The control's current URL is reloaded with element.Headers sent as extra
                    // request headers.
                    Control.LoadUrl(Control.Url, element.Headers);
                }


            }
        }
    }
}
