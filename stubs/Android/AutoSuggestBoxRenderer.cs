// Stands in for dotMorten.Xamarin.Forms.AutoSuggestBox's Android renderer: AutoSuggestBoxRenderer
// and its native control, AndroidAutoSuggestBox, which shows the box's text.
using System.ComponentModel;
using global::Android.Content;
using global::Xamarin.Forms.Platform.Android;

namespace dotMorten.Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The text field of an AutoSuggestBox.
    /// </summary>
    public class AndroidAutoSuggestBox : global::Android.Widget.AutoCompleteTextView
    {
        public AndroidAutoSuggestBox(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// Renders an AutoSuggestBox as a text field showing its text.
    /// </summary>
    public class AutoSuggestBoxRenderer : ViewRenderer<AutoSuggestBox, AndroidAutoSuggestBox>
    {
        public AutoSuggestBoxRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<AutoSuggestBox> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                if (Control == null)
                {
                    SetNativeControl(new AndroidAutoSuggestBox(Context));
                }
                Control.Text = Element.Text;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == nameof(AutoSuggestBox.Text))
            {
                Control.Text = Element.Text;
            }
        }
    }
}
