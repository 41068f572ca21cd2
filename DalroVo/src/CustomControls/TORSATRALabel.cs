/*
 * A Label with a bindable BorderColor that defaults to Color.Transparent; the class only stores
 * the colour and does no drawing itself.
 */
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRALabel : Label
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(TORSATRALabel), Color.Transparent);
        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }
    }
}
