using Android.Webkit;
using Java.Interop;
using DalroVo.CustomControls;
using System;

namespace OneScreenERPMobileApp.Droid.Services
{
    public class JSBridge : Java.Lang.Object
    {
        /// <summary>
        /// The renderer is held weakly so the bridge does not keep it alive. Once it is collected,
        /// calls are ignored.
        /// </summary>
        readonly WeakReference<TORSATRAWebViewRenderer> _hybridWebViewRenderer;

        public JSBridge(TORSATRAWebViewRenderer hybridRenderer)
        {
            _hybridWebViewRenderer = new WeakReference<TORSATRAWebViewRenderer>(hybridRenderer);
        }

        /// <summary>
        /// Both attributes are needed for page script to call this method by name.
        /// </summary>
        [JavascriptInterface]
        [Export]
        public void InvokeExecuteJSAction(string data)
        {
            TORSATRAWebViewRenderer hybridRenderer;

            if (_hybridWebViewRenderer != null && _hybridWebViewRenderer.TryGetTarget(out hybridRenderer))
            {
                ((TORSATRAWebView)hybridRenderer.Element).InvokeExecuteJSAction(data);
            }
        }
    }
}
