/*
 * Wraps an auto-suggest box in an absolute layout, with a strip of keyboard, clear and barcode
 * buttons laid over its right edge. Submitting a query, or a non-empty Text or Value arriving
 * through binding, puts the control in a selected state. That state greys out and disables the box
 * and swaps the barcode button for the clear button, and Clear undoes it. BarcodeRead is raised
 * both after a camera scan from the barcode button and when typed input grows the text by more
 * than five characters at once. AutoFocusHiddenKeyboard decides whether focusing the box hides the
 * keyboard.
 */
using dotMorten.Xamarin.Forms;
using DalroVo.Models;
using DalroVo.Services;
using Plugin.Geolocator.Abstractions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using DalroVo.UIMobileCore.UIObjectModelStrategies;
using Xamarin.Forms.Internals;

namespace DalroVo.CustomControls
{
    public class TORSATRATextFieldAutoComplete : AbsoluteLayout, IBMSClearableControl
    {
		/// <summary>
		/// Changes from a binding go through TextPropertyChanged, which copies them into the inner
		/// box.
		/// </summary>
		public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(TORSATRATextFieldAutoComplete), "", BindingMode.TwoWay, null, TextPropertyChanged);

		/// <summary>
		/// Reads and writes the inner box directly, not the bindable value.
		/// </summary>
		public string Text
		{
			get { return txt.Text; }
			set
			{
				txt.Text = value;
			}
		}
		public static readonly BindableProperty ValueProperty = BindableProperty.Create("Value", typeof(string), typeof(TORSATRATextFieldAutoComplete), "", BindingMode.TwoWay, null, ValuePropertyChanged);
		/// <summary>
		/// Backs Value and is written both by the setter and by ValuePropertyChanged; the setter
		/// doesn't update the bindable property.
		/// </summary>
		private string _value;
		public string Value
		{
			get { return _value; }
			set
			{
				_value = value;
			}
		}

		public string ControlCode { get; set; }
		/// <summary>
		/// A null value becomes an empty string in the box, and then CheckSelected locks the
		/// control if Text or Value is non-empty.
		/// </summary>
		private static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var control = (TORSATRATextFieldAutoComplete)bindable;
			if (newValue != null)
			{
				control.txt.Text = newValue.ToString();
			}
			else
			{
				control.txt.Text = "";
			}
			control.CheckSelected();

		}
		/// <summary>
		/// Stores the bound value and re-runs CheckSelected, so a bound non-empty Value also locks
		/// the control.
		/// </summary>
		private static void ValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var control = (TORSATRATextFieldAutoComplete)bindable;
			control._value = (string)newValue;
			control.CheckSelected();
		}


		public static readonly BindableProperty GridRowIndexProperty = BindableProperty.Create("GridRowIndex", typeof(int?), typeof(TORSATRATextFieldAutoComplete), null, BindingMode.TwoWay, null, GridRowIndexPropertyChanged);

		public int? GridRowIndex
		{
			get { return (int?)GetValue(GridRowIndexProperty); }
			set { SetValue(GridRowIndexProperty, value); }
		}


		private static void GridRowIndexPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var control = (TORSATRATextFieldAutoComplete)bindable;
			control.GridRowIndex = (int?)newValue;
		}


		public object ParentGridViewModel { get; set; }

		/// <summary>
		/// The inner suggestion box; Text, PlaceholderText, ItemsSource and both member paths
		/// forward to it.
		/// </summary>
		TORSATRAAutoSuggestBox txt;
        TORSATRAButton btnClear;
        TORSATRAButton btnBarcode;
		TORSATRAButton btnKeyboard;
        StackLayout slBtnContainer;

        public event EventHandler ClearClicked;
        public event EventHandler BarcodeClicked;
        public event EventHandler BarcodeRead;
		public event EventHandler KeyboardBtnClicked;
		public event EventHandler OnFocus;
		public event EventHandler<AutoSuggestBoxTextChangedEventArgs> TextChanged;
        public event EventHandler<AutoSuggestBoxQuerySubmittedEventArgs> QuerySubmitted;
        public bool HasBarcodeReader { get; set; }
        public bool AutoFocus { get; set; }
		public bool AutoFocusHiddenKeyboard { get; set; }
		public bool ClearAfterFormPost { get; set; }
		/// <summary>
		/// Holds the box text after the previous change; it is compared with the new text to detect
		/// barcode input.
		/// </summary>
		public string LastText { get; set; }
		public DateTime? LastChangedDate { get; set; }
		public string PlaceholderText { get => txt.PlaceholderText; set => txt.PlaceholderText = value; }
        public string DisplayMemberPath { get => txt.DisplayMemberPath; set => txt.DisplayMemberPath = value; }
        public string TextMemberPath { get => txt.TextMemberPath; set => txt.TextMemberPath = value; }
        public IList ItemsSource { get => txt.ItemsSource; set => txt.ItemsSource = value; }
        public UIOMITextFieldAutoCompleteStrategy ResponsibleStrategy { get; set; }
        public TORSATRATextFieldAutoComplete()
        {
            txt = new TORSATRAAutoSuggestBox();
            txt.ParentTFAC = this;
            // The proportional bounds (0,0,1,1) make the box fill the whole layout, and the button
            // strip is added over it.
            AbsoluteLayout.SetLayoutBounds(txt, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(txt, AbsoluteLayoutFlags.All);

            this.HeightRequest = 55;
            txt.HeightRequest = 55;
            txt.BackgroundColor = Color.White;


            txt.TextChanged += txt_TextChanged;
            txt.QuerySubmitted += txt_QuerySubmitted;
			txt.Focused += Txt_Focused;
            btnClear = new TORSATRAButton("\uF00D", "", true, 20, 3);
            btnBarcode = new TORSATRAButton("\uF02A", "", true, 20, 3);
            btnKeyboard = new TORSATRAButton("\uF11C", "", true, 20, 3);

            btnClear.SetStyle(Util.GetStyle("btn-autocomplete-clear"), "btn-autocomplete-clear");
            btnBarcode.SetStyle(Util.GetStyle("btn-autocomplete-clear"), "btn-autocomplete-clear");
            btnKeyboard.SetStyle(Util.GetStyle("btn-autocomplete-clear"), "btn-autocomplete-clear");
            btnClear.WidthRequest = 30;
            btnClear.HeightRequest = 30;
            btnBarcode.WidthRequest = 30;
            btnBarcode.HeightRequest = 30;
			btnKeyboard.WidthRequest = 30;
			btnKeyboard.HeightRequest = 30;
            slBtnContainer = new StackLayout();
            slBtnContainer.Orientation = StackOrientation.Horizontal;
            slBtnContainer.HorizontalOptions = LayoutOptions.FillAndExpand;

            // HasBarcodeReader and AutoFocusHiddenKeyboard are still false while the constructor
            // runs, so the barcode and keyboard buttons start hidden. Set the flags and then call
            // CheckButtonVisibility to show them.
            btnBarcode.IsVisible = HasBarcodeReader;
            btnClear.IsVisible = false;
            slBtnContainer.BackgroundColor = Color.White;
            slBtnContainer.Children.Add(btnKeyboard);
            slBtnContainer.Children.Add(btnClear);
            slBtnContainer.Children.Add(btnBarcode);
            // With proportional position, x .99 and y .5 place the auto-sized strip vertically
            // centred at the right edge of the box.
            AbsoluteLayout.SetLayoutBounds(slBtnContainer, new Rectangle(.99, .5, AutoSize, AutoSize));
            AbsoluteLayout.SetLayoutFlags(slBtnContainer, AbsoluteLayoutFlags.PositionProportional);

			btnKeyboard.IsVisible = AutoFocusHiddenKeyboard;
			RefreshBtnContainerVisibility();
            btnClear.OnClick += btnClear_OnClick;
            btnBarcode.OnClick += btnBarcode_OnClick;
			btnKeyboard.OnClick += btnKeyboard_OnClick;
            this.Children.Add(txt);
            this.Children.Add(slBtnContainer);
        }

		/// <summary>
		/// The flag is cleared during Focus so that Txt_Focused, if raised during that call,
		/// doesn't hide the keyboard. The keyboard is then shown explicitly, and the flag is
		/// restored so later focusing hides it again.
		/// </summary>
		private void btnKeyboard_OnClick(object sender, EventArgs e)
		{
			AutoFocusHiddenKeyboard = false;
			txt.Focus();
			DependencyService.Get<IKeyboardHelper>().ShowKeyboard();
			AutoFocusHiddenKeyboard = true;
		}

		private void Txt_Focused(object sender, FocusEventArgs e)
		{
			if (AutoFocusHiddenKeyboard)
			{
				// The hide is queued on the main thread rather than run inside the focus handler.
				Device.BeginInvokeOnMainThread(() =>
				{
					var service = DependencyService.Get<IKeyboardHelper>();
					service.HideKeyboard();
				});
			}

			if (OnFocus != null)
			{
				OnFocus.Invoke(txt, e);
			}
		}

		/// <summary>
		/// The buttons don't follow changes to HasBarcodeReader or AutoFocusHiddenKeyboard on their
		/// own, so call this after changing either flag.
		/// </summary>
		public void CheckButtonVisibility()
        {
			btnBarcode.IsVisible = HasBarcodeReader;
			btnKeyboard.IsVisible = AutoFocusHiddenKeyboard;
            RefreshBtnContainerVisibility();
		}

        private void btnClear_OnClick(object sender, EventArgs e)
        {
            Clear(e, true);
        }

        public void Focus()
        {
            txt.Focus();
        }

        /// <summary>
        /// Returns the control to its editable state: the clear button is hidden, the barcode
        /// button follows HasBarcodeReader, and the box is white and enabled with no text or
        /// suggestions. ClearClicked is raised only when it has subscribers and CallEvent is true.
        /// </summary>
        public void Clear(EventArgs e = null, bool CallEvent = true)
        {
            btnClear.IsVisible = false;
            btnBarcode.IsVisible = this.HasBarcodeReader;
            this.RefreshBtnContainerVisibility();

            txt.BackgroundColor = Color.White;
            txt.Text = string.Empty;
            txt.ItemsSource = null;
            txt.IsEnabled = true;
            if (ClearClicked != null & CallEvent)
            {
                ClearClicked(txt, e);
            }
        }


        private void btnBarcode_OnClick(object sender, EventArgs e)
        {
            BarcodeClick();
        }

        /// <summary>
        /// BarcodeClicked is raised before the camera scanner opens. A null or empty scan result
        /// changes nothing. Otherwise the text is set, the box is focused and the suggestion list
        /// is opened on the main thread, and then BarcodeRead is raised.
        /// </summary>
        async Task BarcodeClick()
        {
            if (BarcodeClicked != null)
            {
                BarcodeClicked(this, null);
            }

            var scanner = new ZXing.Mobile.MobileBarcodeScanner();
            var result = await scanner.Scan();

            if (result != null && !string.IsNullOrEmpty(result.Text))
            {

                Device.BeginInvokeOnMainThread(() =>
                {
                    txt.Text = result.Text;
                    txt.Focus();
                    txt.IsSuggestionListOpen = true;
                    if (BarcodeRead != null)
                    {
                        BarcodeRead(this, null);
                    }
                });
            }
        }

        private void txt_QuerySubmitted(object sender, AutoSuggestBoxQuerySubmittedEventArgs e)
        {

            // Submitting a query locks the control as selected before subscribers see the event.
            SetSelected();
            if (QuerySubmitted != null)
            {
                QuerySubmitted(sender, e);
            }
        }

        public void CheckSelected()
        {
            // Either value being non-empty is enough to lock the control. When both are empty the
            // current state is left alone, so this method never unlocks it.
            if (!string.IsNullOrEmpty(this.Value) || !string.IsNullOrEmpty(this.Text))
            {
                SetSelected();
            }
        }

        /// <summary>
        /// Greys out and disables the box, so the chosen value can't be edited until Clear runs.
        /// </summary>
        public void SetSelected()
        {
            btnClear.IsVisible = true;
            btnBarcode.IsVisible = false;
            RefreshBtnContainerVisibility();
      
            txt.BackgroundColor = Color.FromHex("#EEEEEE");
            txt.IsEnabled = false;
        }

        public void RefreshBtnContainerVisibility()
        {
            // Hides the whole strip when none of its buttons is visible.
            slBtnContainer.IsVisible = btnBarcode.IsVisible || btnClear.IsVisible || btnKeyboard.IsVisible;
        }

        private void txt_TextChanged(object sender, AutoSuggestBoxTextChangedEventArgs e)
        {
            // All of the tracking below runs only when TextChanged has a subscriber.
            if (TextChanged != null)
            {
                TextChanged(sender, e);
                if (e.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
                {
                    // A user-input change that adds more than five characters at once is treated
                    // as a barcode. For example, LastText "ab" (2) becoming "ab1234567" (9) gives
                    // 7 and raises BarcodeRead, while typing one character gives 1.
                    if ((txt.Text ?? "").Length - (this.LastText ?? "").Length > 5)
                    {
                        if (BarcodeRead != null)
                        {
                            BarcodeRead(this, null);
                        }
                    }

                    this.LastChangedDate = DateTime.Now;
                }
                   
                // LastText is updated for every change reason, including programmatic ones, so the
                // next comparison starts from the current text.
                this.LastText = txt.Text;
            }
        }

        /// <summary>
        /// Clear(null) leaves CallEvent true, so ClearClicked is still raised.
        /// </summary>
        public void Clear()
        {
            this.Clear(null);
        }
    }
}
