/*
 * A BoxView with a bindable double CornerRadius that defaults to 0; this class only stores the
 * value and does no drawing itself.
 */
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRACircleBox : BoxView
    {
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(propertyName: nameof(CornerRadius), returnType: typeof(double), declaringType: typeof(TORSATRACircleBox), defaultValue: (double)0);

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}
