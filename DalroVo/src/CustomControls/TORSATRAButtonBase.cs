/*
 * Base for the custom buttons: a StackLayout with its own bindable IsEnabled that dims the
 * control, plus empty SetHeight and SetStyle hooks that subclasses override to size and style
 * their inner views.
 */
using Xamarin.Forms;
namespace DalroVo.CustomControls
{
    public class TORSATRAButtonBase : StackLayout
    {
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(TORSATRAButton), true, BindingMode.OneWay, null, IsEnabledPropertyChanged);
        public bool IsEnabled
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }
        /// <summary>
        /// Dims any TORSATRAButtonBase subclass, the plain button and the button with an image alike.
        /// </summary>
        static void IsEnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (TORSATRAButtonBase)bindable;
            // A disabled control drops to half opacity but stays in the visual tree.
            control.Opacity = ((bool)newValue) ? 1.0 : 0.5;
            control.IsEnabled = ((bool)newValue);
        }
        public virtual void SetHeight(int Height)
        {
        }
        public virtual void SetStyle(Style StyleParam, string StyleName)
        {
        }
      
    }
}
