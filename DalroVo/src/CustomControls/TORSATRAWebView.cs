/*
 * Extends the Forms WebView with events and state that other code raises or reads: swipe, title,
 * page-start and page-finish events, request headers, file source details and a single callback
 * for running JavaScript. OnPageStarted and OnPageFinished wrap the URL in PageEventArgs, and
 * OnPageStarted returns whatever Cancel value its handlers set.
 */
using DalroVo.Business;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRAWebView : WebView
    {

        [Obsolete("This property is deprecated and should not be used.")]
        public static readonly BindableProperty PageTitleProperty = BindableProperty.Create<TORSATRAWebView, string>(v => v.PageTitle, default(string), BindingMode.OneWayToSource);

        [Obsolete("This property is deprecated and should not be used.")]
        public string PageTitle
        {
            get { return (string)GetValue(PageTitleProperty); }
            // Setting the title also raises TitleChanged.
            set { SetValue(PageTitleProperty, value); OnTitleChanged(); }
        }

        public TORSATRAWebView()
        {
            // Headers starts as an empty dictionary, so readers see null only if it is later
            // replaced with null.
            Headers = new Dictionary<string, string>();
        }

        public event EventHandler SwipeLeft;
        public event EventHandler SwipeRight;

        public event EventHandler TitleChanged;
        public event EventHandler PageFinished;


        public event EventHandler PageStarted;


        public void OnSwipeLeft()
        {
            SwipeLeft?.Invoke(this, null);
        }

        public void OnSwipeRight()
        {
            SwipeRight?.Invoke(this, null);
        }


        public void OnPageFinished(string url)
        {
            PageFinished?.Invoke(this, new PageEventArgs(url));
        }

        public bool OnPageStarted(string url)
        {
            var args = new PageEventArgs(url);
            PageStarted?.Invoke(this, args);

            // This is false unless a handler set Cancel.
            return args.Cancel;
        }

        public void OnTitleChanged()
        {
            TitleChanged?.Invoke(this, null);
        }

        public Dictionary<string, string> Headers { get; set; }

        public bool IsInternalFile { get; set; }


        public string URL { get; set; }
        public string FilePath { get; set; }
        public string FileType { get; set; }

        /// <summary>
        /// Only one JavaScript callback is held at a time. Registering replaces the previous one,
        /// Cleanup drops it, and invoking with none registered does nothing.
        /// </summary>
        private Action<String> _executeJSAction;


        public void Cleanup()
        {
            _executeJSAction = null;
        }



        public void RegisterExecuteJSAction(Action<String> callback)
        {
            _executeJSAction = callback;
        }

        public void InvokeExecuteJSAction(String text)
        {
            _executeJSAction?.Invoke(text);
        }


    }
}
