/*
 * Registered through the Xamarin.Forms DependencyService; shows messages as Android toasts. The
 * long and short variants differ only in the toast duration they pass to Message.
 */
using Android.Widget;
using DalroVo.Services;
using Xamarin.Forms;

[assembly: Dependency(typeof(OneScreenERPMobileApp.Services.Droid.SuccessMessageService))]

namespace OneScreenERPMobileApp.Services.Droid
{
    public class SuccessMessageService : ISuccessMessageService
    {
        public void LongMessage(string message)
        {
            Message(message, ToastLength.Long);
        }

        public void ShortMessage(string message)
        {
            Message(message, ToastLength.Short);
        }

        private void Message(string message, ToastLength duration)
        {
            // Uses the application context, so a toast needs no activity reference.
            var toast = Toast.MakeText(global::Android.App.Application.Context, message, duration);
            toast.Show();
        }
    }
}
