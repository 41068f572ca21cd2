/*
 * Exposes a method that page JavaScript can call, and forwards the string it receives to the web
 * view element behind a renderer.
 */
using Android.Webkit;
using Java.Interop;
using DalroVo.CustomControls;
using System;

namespace OneScreenERPMobileApp.Droid.Services
{
    public class JSBridge : Java.Lang.Object
    {
        /// <summary>
        /// Held weakly so that this bridge does not keep the renderer alive.
        /// </summary>
        readonly WeakReference<TORSATRAWebViewRenderer> _webViewRenderer;

        public JSBridge(TORSATRAWebViewRenderer webViewRenderer)
        {
            _webViewRenderer = new WeakReference<TORSATRAWebViewRenderer>(webViewRenderer);
        }

        [JavascriptInterface]
        [Export]
        public void InvokeExecuteJSAction(string data)
        {
            TORSATRAWebViewRenderer webViewRenderer;

            // If the renderer has already been collected, the call is dropped silently.
            if (_webViewRenderer != null && _webViewRenderer.TryGetTarget(out webViewRenderer))
            {
                ((TORSATRAWebView)webViewRenderer.Element).InvokeExecuteJSAction(data);
            }
        }
    }
}
