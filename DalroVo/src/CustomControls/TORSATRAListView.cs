/*
 * A ListView that runs LoadMoreCommand when the last item of its ItemsSource appears, supporting
 * incremental loading. The check works only when ItemsSource implements IList, and it is skipped
 * while IsLoading is true.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRAListView : ListView
    {
        private bool isLoading;

        public TORSATRAListView(ListViewCachingStrategy strategy) : base(strategy)
        {
            this.ItemAppearing += TORSATRAListView_ItemAppearing;
        }

        private void TORSATRAListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            var items = ItemsSource as System.Collections.IList;
            // e.Item is compared by reference with the last element. A caller sets IsLoading
            // around its load, so further appearances of the last row don't run the command again.
            if (items != null && e.Item == items[items.Count - 1] && !IsLoading)
            {
                //end of list, check and load stuff
                if (LoadMoreCommand != null && LoadMoreCommand.CanExecute(null))
                {
                    LoadMoreCommand.Execute(null);
                }
            }
        }

        public static readonly BindableProperty LoadMoreCommandProperty = BindableProperty.Create<TORSATRAListView, ICommand>(bp => bp.LoadMoreCommand, default(ICommand));
        public ICommand LoadMoreCommand
        {
            get { return (ICommand)GetValue(LoadMoreCommandProperty); }
            set { SetValue(LoadMoreCommandProperty, value); }
        }

        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                isLoading = value;
            }
        }
    }
}
