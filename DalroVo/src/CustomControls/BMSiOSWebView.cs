using DalroVo.Business;
using System;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class BMSiOSWebView : TORSATRAWebView
    {
		/// <summary>
		/// The event that is fired when the WebView is navigated. Called from the iOS code.
		/// </summary>
		public event EventHandler<WebNavigatedEventArgs> iOSNavigated;

		/// <summary>
		/// The event that is fired when the WebView is navigating. Called from the iOS code.
		/// </summary>
		public event EventHandler<WebNavigatingEventArgs> iOSNavigating;

		/// <summary>
		/// iOS specific method for sending navigated events.
		/// </summary>
		/// <param name="args">Information about the URL being navigated to.</param>
		public void SendNavigated(WebNavigatedEventArgs args)
		{
			if (iOSNavigated != null)
			{
				iOSNavigated(this, args);
			}
		}

		/// <summary>
		/// iOS specific method for sending navigating events.
		/// </summary>
		/// <param name="args">Information about the URL being navigated to.</param>
		public bool SendNavigating(WebNavigatingEventArgs args)
		{
			if (iOSNavigating != null)
			{
				iOSNavigating(this, args);
			}

			// Reports whether a handler cancelled navigation. Without handlers, the args' own
			// Cancel value is returned unchanged.
			return args.Cancel;
		}

		public Action GoBackiOS { get; set; }
    }
}
