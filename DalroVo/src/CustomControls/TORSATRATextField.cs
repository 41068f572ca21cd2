/*
 * Builds a text field from an entry that fills an AbsoluteLayout, with two small buttons placed
 * over its right edge: one for data-source detail and one for barcode scanning. Text, placeholder,
 * style, font size and keyboard are passed straight to the inner entry, and the entry's
 * TextChanged is raised again with this control as the sender. When ClearOnFocus is set, the entry
 * empties on focus and gets its old text back if it is left empty. The barcode button raises
 * BarcodeClicked, opens the ZXing scanner and writes the scanned text into the entry on the main
 * thread.
 */
using FFImageLoading.Forms;
using DalroVo.Models;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZXing.Mobile;

namespace DalroVo.CustomControls
{
    public class TORSATRATextField : AbsoluteLayout
    {
        /// <summary>
        /// Raised with null event args, before the scanner opens.
        /// </summary>
        public event EventHandler BarcodeClicked;
        public event EventHandler ShowDataSourceDetailClicked;

        /// <summary>
        /// The Text setter writes straight to the inner entry, so only values set through binding
        /// run TextPropertyChanged.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(TORSATRATextField), "", BindingMode.TwoWay, null, TextPropertyChanged);

        /// <summary>
        /// Its change callback refreshes the detail button's visibility, so setting or binding the
        /// flag shows or hides the button.
        /// </summary>
        public static readonly BindableProperty ShowDataSourceDetailProperty = BindableProperty.Create("ShowDataSourceDetail", typeof(bool), typeof(TORSATRATextField), false, BindingMode.TwoWay, null, ShowDataSourceDetailPropertyChanged);
        /// <summary>
        /// Stored for callers only; this class never reads either ID itself.
        /// </summary>
        public static readonly BindableProperty DataSourceDetailIDProperty = BindableProperty.Create("DataSourceDetailIDProperty", typeof(string), typeof(TORSATRATextField), "", BindingMode.OneWay, null);
        public static readonly BindableProperty DataSourceParentObjectIDProperty = BindableProperty.Create("DataSourceParentObjectID", typeof(string), typeof(TORSATRATextField), "", BindingMode.OneWay, null);

        /// <summary>
        /// Kept for callers together with ParentGridViewModel; neither is read in this class.
        /// </summary>
        public static readonly BindableProperty GridRowIndexProperty = BindableProperty.Create("GridRowIndex", typeof(int?), typeof(TORSATRATextField), null, BindingMode.TwoWay, null, GridRowIndexPropertyChanged);

        #region Properties
        public string Text
        {
            get
            {
                return txt.Text;
            }
            set
            {
                txt.Text = value;
            }
        }

        /// <summary>
        /// Copies the bound value into the entry. A null value stays null through ?.ToString().
        /// </summary>
        static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TORSATRATextField)bindable).txt.Text = newValue?.ToString();
        }

        public bool ShowDataSourceDetail
        {
            get { return (bool)GetValue(ShowDataSourceDetailProperty); }
            set { SetValue(ShowDataSourceDetailProperty, value); }
        }

        /// <summary>
        /// Also updates the detail button's visibility, so the button follows the flag.
        /// </summary>
        static void ShowDataSourceDetailPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TORSATRATextField)bindable).ShowDataSourceDetail = (bool)newValue;
            ((TORSATRATextField)bindable).CheckShowDataSourceDetailVisibility();
        }


        public string DataSourceDetailID
        {
            get { return (string)GetValue(DataSourceDetailIDProperty); }
            set { SetValue(DataSourceDetailIDProperty, value); }
        }

        static void DataSourceDetailIDPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TORSATRATextField)bindable).DataSourceDetailID = (string)newValue;
        }
        public string DataSourceParentObjectID
        {
            get { return (string)GetValue(DataSourceParentObjectIDProperty); }
            set { SetValue(DataSourceParentObjectIDProperty, value); }
        }

        static void DataSourceParentObjectIDPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TORSATRATextField)bindable).DataSourceParentObjectID = (string)newValue;
        }


        public int? GridRowIndex
        {
            get
            {
                return (int?)GetValue(GridRowIndexProperty);
            }
            set
            {
                SetValue(GridRowIndexProperty, value);
            }
        }

        static void GridRowIndexPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TORSATRATextField)bindable).GridRowIndex = (int?)newValue;
        }

        public object ParentGridViewModel { get; set; }

        public string ControlCode { get; set; }
        public event EventHandler<TextChangedEventArgs> TextChanged;
        /// <summary>
        /// Read only in the constructor and in CheckBarcodeVisibility. If it is changed later, the
        /// button does not follow until CheckBarcodeVisibility is called.
        /// </summary>
        public bool HasBarcodeReader { get; set; }
        /// <summary>
        /// Holds the entry's text from focus time so Txt_Unfocused can put it back.
        /// </summary>
        string OldValue { get; set; }
        public bool AutoFocus { get; set; }
        public bool ClearOnFocus { get; set; }
        public TORSATRAEntry TextField
        {
            get { return txt; }
        }
        public string Placeholder
        {
            get { return txt.Placeholder; }
            set { txt.Placeholder = value; }
        }
        public Style Style
        {
            get { return txt.Style; }
            set { txt.Style = value; }
        }
        public double FontSize
        {
            get { return txt.FontSize; }
            set { txt.FontSize = value; }
        }
        public Keyboard Keyboard
        {
            get
            {
                return txt.Keyboard;
            }
            set
            {
                txt.Keyboard = value;
            }
        }
        #endregion
        TORSATRAEntry txt;
        TORSATRAButton btnBarcode;
        TORSATRAButton btnShowDataSourceDetail;
        public TORSATRATextField()
        {

            txt = new TORSATRAEntry();
            txt.ReturnType = ReturnType.Next;

            // Proportional bounds of (0, 0, 1, 1) with AbsoluteLayoutFlags.All make the entry fill
            // the whole layout.
            SetLayoutBounds(txt, new Rectangle(0, 0, 1, 1));
            SetLayoutFlags(txt, AbsoluteLayoutFlags.All);

            HeightRequest = 45;
            txt.HeightRequest = 45;
            txt.BackgroundColor = Color.White;
            txt.MinimumWidthRequest = 120;

            txt.TextChanged += Txt_TextChanged;
            txt.Focused += Txt_Focused;
            txt.Unfocused += Txt_Unfocused;


            btnShowDataSourceDetail = new TORSATRAButton("\uF03A", "", true, 20, 3);
            btnShowDataSourceDetail.SetStyle(Util.GetStyle("btn-autocomplete-clear"), "btn-autocomplete-clear");
            btnShowDataSourceDetail.WidthRequest = 30;
            btnShowDataSourceDetail.HeightRequest = 30;


            btnBarcode = new TORSATRAButton("\uf02a", "", true, 20, 3);
            btnBarcode.SetStyle(Util.GetStyle("btn-autocomplete-clear"), "btn-autocomplete-clear");
            btnBarcode.WidthRequest = 30;
            btnBarcode.HeightRequest = 30;

            // With PositionProportional, (0.99, 0.5) places the button at the right edge and
            // centres it vertically. Its size comes from its own 30 by 30 request.
            SetLayoutBounds(btnShowDataSourceDetail, new Rectangle(0.99, 0.5, AutoSize, AutoSize));
            SetLayoutFlags(btnShowDataSourceDetail, AbsoluteLayoutFlags.PositionProportional);

            SetLayoutBounds(btnBarcode, new Rectangle(0.99, 0.5, AutoSize, AutoSize));
            SetLayoutFlags(btnBarcode, AbsoluteLayoutFlags.PositionProportional);

            // Object-initializer values are assigned only after the constructor runs, so both
            // buttons start from the defaults (false) here and stay hidden.
            btnShowDataSourceDetail.IsVisible = ShowDataSourceDetail;
            btnBarcode.IsVisible = HasBarcodeReader;

            btnShowDataSourceDetail.OnClick += BtnShowDataSourceDetail_OnClick;
            btnBarcode.OnClick += btnBarcode_OnClick;

            // The order children are added sets the drawing order, so the buttons are drawn above
            // the entry.
            Children.Add(txt);
            Children.Add(btnShowDataSourceDetail);
            Children.Add(btnBarcode);
        }

        private void Txt_Unfocused(object sender, FocusEventArgs e)
        {
            // Restores the saved text only when the user leaves the field empty. Text that was
            // typed is kept.
            if (ClearOnFocus)
            {
                if (string.IsNullOrEmpty(txt.Text))
                {
                    txt.Text = OldValue;
                }
            }
        }

        private void Txt_Focused(object sender, FocusEventArgs e)
        {
            // Saves the current text before clearing it, so Txt_Unfocused can bring it back.
            if (ClearOnFocus)
            {
                OldValue = txt.Text;
                txt.Text = "";
            }
        }

        private void Txt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Raised again with this control as the sender, so handlers get the composite control
            // and not the inner entry.
            if (TextChanged != null)
                TextChanged(this, e);
        }

        public void CheckBarcodeVisibility()
        {
            btnBarcode.IsVisible = HasBarcodeReader;
        }

        public void CheckShowDataSourceDetailVisibility()
        {
            btnShowDataSourceDetail.IsVisible = ShowDataSourceDetail;
        }

        public void Focus()
        {
            txt.Focus();
        }

        private void BtnShowDataSourceDetail_OnClick(object sender, EventArgs e)
        {

            if (ShowDataSourceDetailClicked != null)
                ShowDataSourceDetailClicked(this, e);


        }

        private void btnBarcode_OnClick(object sender, EventArgs e)
        {
            BarcodeClick();
        }

        /// <summary>
        /// Notifies listeners first, then waits for a scan.
        /// </summary>
        private async Task BarcodeClick()
        {
            if (BarcodeClicked != null)
                BarcodeClicked(this, null);

            var scanner = new MobileBarcodeScanner();
            var result = await scanner.Scan();

            // A null result or empty text leaves the entry unchanged. Otherwise the text is
            // written and the entry focused, posted to the main thread because the code after the
            // await is not guaranteed to run on the UI thread.
            if (result != null && !string.IsNullOrEmpty(result.Text))
                Device.BeginInvokeOnMainThread(() =>
                {
                    txt.Text = result.Text;
                    txt.Focus();
                });
        }
    }
}
