/*
 * Declares a gesture recognizer element with a bindable Command and CommandParameter, plus an
 * argument type that pairs a sender with a value; the shown code only stores these values.
 */
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace Mobile.Gestures
{
    public class GestureEventArgs
    {
        public object Sender { get; set; }
        public object Value { get; set; }
    }

    public class PressedGestureRecognizer : Element, IGestureRecognizer, INotifyPropertyChanged
    {
        #region BindableProperty

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command),
                typeof(ICommand),
                typeof(PressedGestureRecognizer),
                default(ICommand));

        /// <summary>
        /// CommandParameter binds TwoWay by default, so a bound source can receive a value set
        /// here; the released recognizer's parameter keeps the OneWay default.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter),
                typeof(object),
                typeof(PressedGestureRecognizer),
                default(object),
                BindingMode.TwoWay);

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        #endregion
    }
}
