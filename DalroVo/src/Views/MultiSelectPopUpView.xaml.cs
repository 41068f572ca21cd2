/*
 * A modal page that lists the items of a TORSATRAMultiSelect's data source. Tapping a row flips
 * that item's Selected flag, and the submit button raises OnSubmit and then closes the modal.
 */
using System;
using DalroVo.CustomControls;
using DalroVo.Library;
using DalroVo.Library.MultiLanguage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalroVo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiSelectPopUpView : ContentPage
    {
        public TORSATRAMultiSelect MultiSelect;

        public event EventHandler OnSubmit;

        public MultiSelectPopUpView()
        {
            InitializeComponent();
            lblSecin.Text = ML.GetText("Secin");
            btnSubmit.Text = ML.GetText("Tamam");
            listView.ItemTapped += ListView_ItemTapped;
            this.BindingContext = this;
        }

        /// <summary>
        /// MultiSelect must be assigned before this is called, because the item list is read from
        /// its DataSource.
        /// </summary>
        public void Init()
        {
            listView.ItemsSource = MultiSelect.DataSource.ItemListe;
        }

        void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            listView.SelectedItem = null;
            // Clearing SelectedItem leaves the item's Selected flag as the only selection state.
            MultiSelect.DataSource.ItemListe[e.ItemIndex].Selected = !MultiSelect.DataSource.ItemListe[e.ItemIndex].Selected;
        }

        void Submit(object sender, EventArgs e)
        {
            // Handlers run before the pop starts, while the page is still on the modal stack.
            OnSubmit?.Invoke(this, new EventArgs());
            Navigation.PopModalAsync();
        }
    }
}
