/*
 * Runs a fixed JavaScript string in the page each time a page finishes loading, after the base
 * Forms client has handled the event.
 */
using Android.Webkit;
using Xamarin.Forms.Platform.Android;

namespace OneScreenERPMobileApp.Droid.CustomControlRenderers
{
    public class JavascriptWebViewClient : FormsWebViewClient
    {
        readonly string _javascript;

        public JavascriptWebViewClient(TORSATRAWebViewRenderer renderer, string javascript) : base(renderer)
        {
            _javascript = javascript;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            // Passing no callback discards whatever the script returns.
            view.EvaluateJavascript(_javascript, null);
        }
    }
}
