/*
 * Android renderer for TORSATRAAutoSuggestBox, registered with ExportRenderer. It keeps the base
 * AutoSuggestBox rendering and only sets the native text size when an element is attached.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using dotMorten.Xamarin.Forms.Platform.Android;
using OneScreenERPMobileApp.Droid;
using DalroVo.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

[assembly:ExportRenderer(typeof(TORSATRAAutoSuggestBox),typeof(TORSATRAAutoSuggestBoxRenderer))]
namespace OneScreenERPMobileApp.Droid
{
    public class TORSATRAAutoSuggestBoxRenderer : AutoSuggestBoxRenderer
    {
        private TORSATRAAutoSuggestBox element;
        public TORSATRAAutoSuggestBoxRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<dotMorten.Xamarin.Forms.AutoSuggestBox> e)
        {
            base.OnElementChanged(e);
            element = (TORSATRAAutoSuggestBox)Element;
            // Runs after base.OnElementChanged so that Control already exists; 18 is in
            // density-independent pixels, so the physical text size stays the same across screen
            // densities.
            Control.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);
        }
    }
}
