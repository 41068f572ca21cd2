// Stand-in for Refractored.XamForms.PullToRefresh: a content view whose content the user can pull
// down to refresh. There is no touch screen here, so the phone calls Pull() for the user's pull.
using System.Windows.Input;
using Xamarin.Forms;

namespace Refractored.XamForms.PullToRefresh
{
    /// <summary>
    /// Wraps scrollable content; a pull runs RefreshCommand and shows IsRefreshing until the
    /// app sets it back to false.
    /// </summary>
    public class PullToRefreshLayout : ContentView
    {
        public static readonly BindableProperty IsRefreshingProperty = BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(PullToRefreshLayout), false, BindingMode.TwoWay);

        public static readonly BindableProperty RefreshCommandProperty = BindableProperty.Create(nameof(RefreshCommand), typeof(ICommand), typeof(PullToRefreshLayout), null);

        /// <summary>
        /// Whether the refresh indicator shows.
        /// </summary>
        public bool IsRefreshing
        {
            get { return (bool)GetValue(IsRefreshingProperty); }
            set { SetValue(IsRefreshingProperty, value); }
        }

        /// <summary>
        /// Run when the user pulls.
        /// </summary>
        public ICommand RefreshCommand
        {
            get { return (ICommand)GetValue(RefreshCommandProperty); }
            set { SetValue(RefreshCommandProperty, value); }
        }

        public bool IsPullToRefreshEnabled { get; set; } = true;

        public Color RefreshColor { get; set; }

        /// <summary>
        /// Stand-in only, called by the phone: the user pulls the content down. Unless pulling is
        /// disabled or a refresh is already showing, it runs RefreshCommand (when it can execute)
        /// and then shows the indicator (IsRefreshing = true). Returns whether the pull happened.
        /// The command runs first so that a command guarding on the bound busy flag still runs.
        /// </summary>
        public bool Pull()
        {
            if (!IsPullToRefreshEnabled || !IsEnabled || IsRefreshing)
            {
                return false;
            }
            ICommand command = RefreshCommand;
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
            IsRefreshing = true;
            return true;
        }
    }
}
