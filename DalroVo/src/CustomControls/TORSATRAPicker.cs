/*
 * Fills a Xamarin.Forms picker from a ListItemResponse and maps its selected row back to a
 * ListItem. The picker shows each item's Text, and its row indexes match the positions in
 * ItemListe. Fill must run first, because it stores the response in DataSource and the other
 * methods read from there. The constructor sets a default dropdown image and tint through two
 * bindable properties.
 */
using CYSANOR.PortableCore.ResponseEntities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRAPicker : Picker
    {
        public static readonly BindableProperty ImageProperty = BindableProperty.Create("Image", typeof(string), typeof(TORSATRAPicker), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty ImageTintColorProperty = BindableProperty.Create("ImageTintColor", typeof(string), typeof(TORSATRAPicker), string.Empty, BindingMode.OneWay);

        /// <summary>
        /// Set by Fill. GetSelectedItem and SetSelectedValue rely on ItemListe positions matching
        /// the picker's Items indexes.
        /// </summary>
        public ListItemResponse DataSource;

        public TORSATRAPicker()
            : base()
        {
            Image = "ic_arrow_drop_down";
            ImageTintColor = "#727cf5";
            BackgroundColor = Color.White;
        }

        public string Image
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public string ImageTintColor
        {
            get { return (string)GetValue(ImageTintColorProperty); }
            set { SetValue(ImageTintColorProperty, value); }
        }

        public void Fill(ListItemResponse lir)
        {
            // Kept disabled while the items are rebuilt, then reset at the end from lir.Enabled.
            IsEnabled = false;
            DataSource = lir;
            Items.Clear();
            bool selectedItemFound = false;
            for (int i = 0; i < lir.ItemListe.Count; i++)
            {
                Items.Add(lir.ItemListe[i].Text);
                // If more than one item is marked Selected, the last one wins, because each match
                // overwrites SelectedIndex.
                if (lir.ItemListe[i].Selected)
                {
                    SelectedIndex = i;
                    selectedItemFound = true;
                }
            }

            // When no item is marked, the first row is chosen. An empty list skips this step.
            if (!selectedItemFound && lir.ItemListe.Count > 0)
                SelectedIndex = 0;

            // A null Enabled counts as enabled. Only an explicit false disables the picker.
            IsEnabled = (lir.Enabled == null) || (bool)lir.Enabled;
            FontSize = 12;
        }

        public string GetSelectedValue()
        {
            ListItem li = GetSelectedItem();
            return li?.Value;
        }

        public ListItem GetSelectedItem()
        {
            // With no row selected, this falls back to the first item rather than returning null.
            if (SelectedIndex == -1 && DataSource != null && DataSource.ItemListe.Count > 0)
                return DataSource.ItemListe[0];

            return DataSource != null && DataSource.ItemListe.Count > 0 ? DataSource.ItemListe[SelectedIndex] : null;
        }

        public void SetSelectedValue(string value)
        {
            // Clears every Selected flag and marks only the items whose Value equals the argument.
            // A null argument is compared as "". If nothing matches, every flag ends up false and
            // SelectedIndex is left as it was.
            for (int i = 0; i < DataSource.ItemListe.Count; i++)
            {
                DataSource.ItemListe[i].Selected = false;
                if ((value ?? "") == DataSource.ItemListe[i].Value)
                {
                    DataSource.ItemListe[i].Selected = true;
                    SelectedIndex = i;
                }
            }
        }
    }
}
