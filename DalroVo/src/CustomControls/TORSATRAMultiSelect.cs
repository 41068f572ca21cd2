/*
 * A button that lets the user pick several options in a modal popup. Fill stores the
 * ListItemResponse and wires the tap. A tap pushes a MultiSelectPopUpView through ContainerPage's
 * navigation, and the popup's submit refreshes the button text and raises SelectedChanged. The
 * selection lives in the Selected flags of DataSource.ItemListe, which the popup and this control
 * share. GetSelectedValues writes values as a comma-separated string, and SetSelectedValue reads
 * one back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSANOR.PortableCore.ResponseEntities;
using DalroVo.Library.MultiLanguage;
using DalroVo.Models;
using DalroVo.Views;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRAMultiSelect : TORSATRAButton
    {
        /// <summary>
        /// Holds the items whose Selected flags form the selection; Fill sets it.
        /// </summary>
        public ListItemResponse DataSource;

        public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(string), typeof(TORSATRAMultiSelect), string.Empty);
        public string Image
        {
            get
            {
                return (string)GetValue(ImageProperty);
            }
            set
            {
                SetValue(ImageProperty, value);
            }
        }

        public static readonly BindableProperty ImageTintColorProperty = BindableProperty.Create(nameof(ImageTintColor), typeof(string), typeof(TORSATRAMultiSelect), string.Empty);
        public string ImageTintColor
        {
            get
            {
                return (string)GetValue(ImageTintColorProperty);
            }
            set
            {
                SetValue(ImageTintColorProperty, value);
            }
        }

        /// <summary>
        /// Must be set before the first tap, because the popup is pushed modally through its
        /// Navigation.
        /// </summary>
        public static readonly BindableProperty ContainerPageProperty = BindableProperty.Create(nameof(ContainerPage), typeof(ContentPage), typeof(TORSATRAMultiSelect), null);
        public ContentPage ContainerPage
        {
            get
            {
                return (ContentPage)GetValue(ContainerPageProperty);
            }
            set
            {
                SetValue(ContainerPageProperty, value);
            }
        }

        public TORSATRAMultiSelect()
            : base("\uF0D7", Library.MultiLanguage.ML.GetText("Secin"), false, 0)
        {
            this.Image = "ic_arrow_drop_down";
            this.ImageTintColor = "#005198";
            this.BackgroundColor = Color.White;
        }

        /// <summary>
        /// The control stays disabled while it is rearranged, then is re-enabled unless lir.Enabled
        /// is false.
        /// </summary>
        public void Fill(ListItemResponse lir)
        {
            this.IsEnabled = false;
            this.DataSource = lir;
            lblIcon.HorizontalOptions = LayoutOptions.End;
            lblIcon.TextColor = Util.GetColor("textColorFormBaslik");
            lblText.HorizontalOptions = LayoutOptions.Start;
            lblText.LineBreakMode = LineBreakMode.TailTruncation;
            SetButtonText();


            // The handler is taken off before it is added, so a refill keeps one popup per tap.
            OnClick -= TORSATRAMultiSelect_OnClick;
            OnClick += TORSATRAMultiSelect_OnClick;

            this.IsEnabled = lir.Enabled != false;
        }

        /// <summary>
        /// Each tap builds a new popup and hands it this control so it can edit the Selected flags;
        /// Init runs before the push.
        /// </summary>
        private async void TORSATRAMultiSelect_OnClick(object sender, EventArgs e)
        {
            var popupView = new MultiSelectPopUpView();
            popupView.MultiSelect = this;
            popupView.OnSubmit += PopupView_OnSubmit;
            popupView.Init();
            await this.ContainerPage.Navigation.PushModalAsync(popupView);
        }

        /// <summary>
        /// Raised after the text refresh, with null event args, so handlers see the new button
        /// text.
        /// </summary>
        void PopupView_OnSubmit(object sender, EventArgs e)
        {
            SetButtonText();
            if (this.SelectedChanged != null)
                this.SelectedChanged(this, null);
        }


        /// <summary>
        /// Resets to the localized "Secin" text, then replaces it with the joined texts when
        /// anything is selected; texts A and B give "A, B".
        /// </summary>
        private void SetButtonText()
        {
            this.Text = Library.MultiLanguage.ML.GetText("Secin");
            var selectedText = GetSelectedTexts();
            if (!string.IsNullOrEmpty(selectedText))
                this.Text = selectedText;
        }


        /// <summary>
        /// Returns null, not an empty string, when nothing is selected or there are no items;
        /// values are joined with a bare comma, as in "3,5".
        /// </summary>
        public string GetSelectedValues()
        {
            var items = this.GetSelectedItems();
            if (items != null && items.Count > 0)
            {
                return string.Join(",", items.Select(o => o.Value));
            }
            return null;
        }

        public string GetSelectedTexts()
        {
            var items = this.GetSelectedItems();
            if (items != null && items.Count > 0)
            {
                return string.Join(", ", items.Select(o => o.Text));
            }
            return null;
        }

        /// <summary>
        /// Returns null for a missing or empty item list, and an empty list when items exist but
        /// none is selected.
        /// </summary>
        public List<CYSANOR.PortableCore.ResponseEntities.ListItem> GetSelectedItems()
        {
            if (this.DataSource != null && this.DataSource.ItemListe != null && this.DataSource.ItemListe.Count > 0)
            {
                return this.DataSource.ItemListe.Where(o => o.Selected).ToList();
            }
            return null;
        }

        /// <summary>
        /// Splits on commas, trims each part and drops empty ones, then clears every item and
        /// selects it only if its Value matches a part exactly; " 3, ,5" selects the items with
        /// Values "3" and "5". The text is refreshed even without a DataSource, but SelectedChanged
        /// is not raised.
        /// </summary>
        public void SetSelectedValue(string value)
        {
            if (this.DataSource != null)
            {
                var values = (value ?? "").Split(',').Select(o => (o ?? "").Trim()).Where(o => !string.IsNullOrEmpty(o)).ToList();
                for (var i = 0; i < this.DataSource.ItemListe.Count; i++)
                {
                    this.DataSource.ItemListe[i].Selected = false;
                    if (values.Contains(this.DataSource.ItemListe[i].Value))
                        this.DataSource.ItemListe[i].Selected = true;
                }
            }
            SetButtonText();
        }

        public event EventHandler SelectedChanged;
    }
}
