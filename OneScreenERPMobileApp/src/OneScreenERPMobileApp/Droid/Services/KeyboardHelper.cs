/*
 * Hides or shows the soft keyboard for the current Forms activity, and builds an Android view for
 * a Forms view through a platform renderer. Both keyboard methods do nothing unless the Forms
 * context is an Activity and the input method service is available.
 */
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using DalroVo.Services;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.Dependency(typeof(OneScreenERPMobileApp.Droid.Services.KeyboardHelper))]
namespace OneScreenERPMobileApp.Droid.Services
{
	public class KeyboardHelper : IKeyboardHelper
	{
		#region Methods
		public void HideKeyboard()
		{
			var context = global::Xamarin.Forms.Forms.Context;
			var inputMethodManager = context.GetSystemService(Context.InputMethodService) as InputMethodManager;

			if (inputMethodManager != null && context is Android.App.Activity)
			{
				var activity = context as Android.App.Activity;
				// When nothing has focus, the token is null and is passed on as it is.
				var token = activity.CurrentFocus?.WindowToken;
				inputMethodManager.HideSoftInputFromWindow(token, HideSoftInputFlags.None);
			}
		}

		public static Android.Views.View ConvertFormsToNative(Xamarin.Forms.View view)
        {
			// The renderer is created with the application context rather than with an activity.
			var renderer = Platform.CreateRendererWithContext(view, Android.App.Application.Context);
			return renderer.View;
        }

		public void ShowKeyboard()
		{
			var context = global::Xamarin.Forms.Forms.Context;

			var inputMethodManager = context.GetSystemService(Context.InputMethodService) as InputMethodManager;

			if (inputMethodManager != null && context is Android.App.Activity)
			{
				var activity = context as Android.App.Activity;
				var view = activity.CurrentFocus;

				// Without a focused view the keyboard has nothing to attach to, so the call is
				// skipped.
				if (view != null)
				{
					inputMethodManager.ShowSoftInput(view, ShowFlags.Forced);
				}
			}
		}
		#endregion
	}
}
