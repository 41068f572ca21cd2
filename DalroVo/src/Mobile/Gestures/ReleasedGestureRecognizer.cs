/*
 * Declares a gesture recognizer element holding a bindable Command and CommandParameter, matching
 * the pressed recognizer except that its parameter binds in the default direction; the shown code
 * only stores the values.
 */
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace Mobile.Gestures
{
    public class ReleasedGestureRecognizer : Element, IGestureRecognizer, INotifyPropertyChanged
    {
        #region BindableProperty

        /// <summary>
        /// Both properties default to null, so code reading Command must allow for no command being
        /// bound.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command),
                typeof(ICommand),
                typeof(ReleasedGestureRecognizer),
                default(ICommand));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter),
                typeof(object),
                typeof(ReleasedGestureRecognizer),
                default(object));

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
