/*
 * Builds a tappable rounded button from nested frames and stack layouts, holding an optional icon
 * label and an optional text label in one horizontal row. The constructor decides once which
 * labels exist, and the bindable Text and Icon properties later update only labels that were
 * created. A style name goes through Util.GetStyle into SetStyle. SetStyle copies font size,
 * height and padding for "btn-xs" and colours for any other name. A tap raises OnClick only while
 * the base class's IsEnabled is true.
 */
using System;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.Models;
using Xamarin.Forms;
namespace DalroVo.CustomControls
{
    public class TORSATRAButton : TORSATRAButtonBase
    {
        public GridViewModel ParentGridViewModel { get; set; }
        public event EventHandler OnClick;
        /// <summary>
        /// The constructor nests the views as this, frmContainerOuter, slContainerOuter,
        /// frmContainer, slContainer, slContainerInner, then the labels.
        /// </summary>
        Frame frmContainerOuter = new Frame();
        Frame frmContainer = new Frame();
        StackLayout slContainerOuter = new StackLayout();
        StackLayout slContainer = new StackLayout();
        StackLayout slContainerInner = new StackLayout();

        public static readonly BindableProperty StyleNameProperty =
        BindableProperty.Create(nameof(StyleName), typeof(string), typeof(TORSATRAButton), "", BindingMode.OneWay, null, StyleNamePropertyChanged);
        public string StyleName
        {
            get => (string)GetValue(StyleNameProperty);
            // The setter looks up the named style and applies it at once, so assigning StyleName
            // in code restyles the labels and containers.
            set
            {
                SetValue(StyleNameProperty, value);
                this.SetStyle(Util.GetStyle(value),value);
            }
        }
        static void StyleNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (TORSATRAButton)bindable;
            // Going through the property setter rather than SetValue alone is what makes a bound
            // style name also run SetStyle.
            control.StyleName = (string)newValue;
        }

        public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(TORSATRAButton), "", BindingMode.OneWay, null, TextPropertyChanged);
        public string Text
        {
            get => (string)GetValue(TextProperty);
            // The setter only changes the label's text; showing or hiding the label for an empty
            // value happens in TextPropertyChanged, which SetValue triggers when the value
            // changes.
            set { SetValue(TextProperty, value); if (lblText != null) lblText.Text = value; }
        }
        static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (TORSATRAButton)bindable;
            // lblText is only created when the constructor got a non-empty text; a button built
            // icon-only has no text label, so its caption is kept but not shown.
            control.Text = (string)newValue;
            if (control.lblText != null)
            {
                control.lblText.Text = (string)newValue;
                // For example, setting Text to "" hides lblText, so an icon-and-text button then
                // shows only its icon; setting "Save" afterwards shows the label again.
                control.lblText.IsVisible = !string.IsNullOrEmpty(control.Text);
            }
        }
        public static readonly BindableProperty GridRowIndexProperty =
        BindableProperty.Create(nameof(GridRowIndex), typeof(int?), typeof(TORSATRAButton), null, BindingMode.OneWay, null, GridRowIndexPropertyChanged);
        /// <summary>
        /// Nullable with a null default, so a button that was never given a row reports no index.
        /// </summary>
        public int? GridRowIndex
        {
            get => (int?)GetValue(GridRowIndexProperty);
            set => SetValue(GridRowIndexProperty, value);
        }
        static void GridRowIndexPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (TORSATRAButton)bindable;
            control.GridRowIndex = (int?)newValue;
        }
        public static readonly BindableProperty IconProperty =
        BindableProperty.Create(nameof(Icon), typeof(string), typeof(TORSATRAButton), "", BindingMode.OneWay, null, IconPropertyChanged);
        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set { SetValue(IconProperty, value); if (lblIcon != null) lblIcon.Text = value; }
        }
        static void IconPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (TORSATRAButton)bindable;
            // lblIcon exists only when the constructor got a non-empty icon; a text-only button
            // keeps the bound icon but does not show it.
            control.Icon = (string)newValue;
            if (control.lblIcon != null)
            {
                control.lblIcon.Text = (string)newValue;
                control.lblIcon.IsVisible = !string.IsNullOrEmpty(control.Icon);
            }
        }
        public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(string), typeof(TORSATRAButton), "", BindingMode.TwoWay, null, null);
        /// <summary>
        /// Two-way with an empty default; the tap handler does not pass it on, and OnClick receives
        /// plain EventArgs.
        /// </summary>
        public string CommandParameter
        {
            get => (string)GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }
        /// <summary>
        /// Each label is null when the constructor got an empty icon or text respectively.
        /// </summary>
        public Label lblIcon;
        public Label lblText;
        bool HasBorder { get; set; }
        public UIOMIButton UIOMIButton { get; set; }
        public UIOMIHyperLink UIOMIHyperLink { get; set; }
        /// <summary>
        /// Holds the background colour taken from the last non-"btn-xs" style. It also colours the
        /// outer stack when that style's border is transparent.
        /// </summary>
        Color BackgroundColorOrg { get; set; }
        public TORSATRAButton(string Icon, string Text, bool IconFirst = true, double HorizontalPadding = 20, double VerticalPadding = 3.0, double? LabelFontSize = null)
        {

            // Zero padding on both frames leaves slContainerOuter's padding as the only gap
            // between the outer and inner frames.
            frmContainerOuter.Padding = frmContainer.Padding = new Thickness(0, 0, 0, 0);
            frmContainerOuter.Content = slContainerOuter;
            frmContainerOuter.CornerRadius = 5;
            frmContainer.CornerRadius = 4;
            frmContainer.HasShadow = frmContainerOuter.HasShadow = false;
            frmContainerOuter.IsClippedToBounds = frmContainer.IsClippedToBounds = true;
            Children.Add(frmContainerOuter);

            // This 2-unit padding is the border width: slContainerOuter's background shows on each
            // side of frmContainer.
            slContainerOuter.Padding = new Thickness(2, 2, 2, 2);
            slContainerOuter.Children.Add(frmContainer);
            // The defaults give 20 units left and right and 3 top and bottom. The fixed height
            // request of 30 is replaced by SetHeight or by a "btn-xs" style.
            slContainer.Padding = new Thickness(HorizontalPadding, VerticalPadding, HorizontalPadding, VerticalPadding);
            slContainer.HeightRequest = 30;
            slContainer.HorizontalOptions = LayoutOptions.FillAndExpand;
            slContainer.VerticalOptions = LayoutOptions.FillAndExpand;
            frmContainer.Content = slContainer;
            slContainer.Children.Add(slContainerInner);
            slContainerInner.HorizontalOptions = LayoutOptions.FillAndExpand;
            slContainerInner.Orientation = StackOrientation.Horizontal;
            slContainerInner.VerticalOptions = LayoutOptions.FillAndExpand;
            // Icon placement depends on whether text follows it. With text, the icon starts the
            // row. Alone, it is centred and moved 1 unit right.
            if (!string.IsNullOrEmpty(Icon))
            {
                lblIcon = new Label();
                lblIcon.Style = Models.Util.GetStyle("FABtnIconLabel");
                lblIcon.Text = Icon;
                if (!string.IsNullOrEmpty(Text))
                {
                    lblIcon.HorizontalOptions = LayoutOptions.Start;
                }
                else
                {
                    lblIcon.HorizontalOptions = LayoutOptions.Center;
                    lblIcon.Margin = new Thickness(1, 0, 0, 0);
                }
                lblIcon.VerticalOptions = LayoutOptions.CenterAndExpand;
            }
            if (!string.IsNullOrEmpty(Text))
            {
                lblText = new Label();
                lblText.Style = Models.Util.GetStyle("btnLabel");
                lblText.Text = Text;
                // An explicit LabelFontSize wins, otherwise the "DefaultFontSize" value is used; a
                // later "btn-xs" style overrides either.
                if (LabelFontSize != null)
                {
                    lblText.FontSize = (double)LabelFontSize;
                }
                else
                {
                    lblText.FontSize = UIMobileCore.UIObjectModelHelper.GetFontSize("DefaultFontSize");
                }
                if (!string.IsNullOrEmpty(Icon))
                {
                    lblText.Margin = new Thickness(5, 0, 0, 0);
                }
                lblText.HorizontalOptions = LayoutOptions.CenterAndExpand;
                lblText.VerticalOptions = LayoutOptions.CenterAndExpand;
            }
            else
            {
                // Icon-only buttons ignore the HorizontalPadding and VerticalPadding arguments, so
                // new TORSATRAButton(icon, "", HorizontalPadding: 20) still gets padding 5,3,5,3.
                slContainer.Padding = new Thickness(5, 3, 5, 3);
            }
            // IconFirst only sets the order of the two labels in the row; a label that was not
            // created is skipped.
            if (IconFirst)
            {
                if (lblIcon != null)
                {
                    slContainerInner.Children.Add(lblIcon);
                }
                if (lblText != null)
                {
                    slContainerInner.Children.Add(lblText);
                }
            }
            else
            {
                if (lblText != null)
                {
                    slContainerInner.Children.Add(lblText);
                }
                if (lblIcon != null)
                {
                    slContainerInner.Children.Add(lblIcon);
                }
            }
            // The command's parameter is ignored. this.IsEnabled is the base class's bindable
            // property, so a dimmed disabled button still receives taps but raises no OnClick.
            TapGestureRecognizer tgr = new TapGestureRecognizer()
            {
                Command = new Command((parameter) =>
                {
                    if ((this.OnClick != null) && (this.IsEnabled))
                    {
                        this.OnClick(this, new EventArgs());
                    }
                })
            };
            GestureRecognizers.Add(tgr);
        }
        public void SetTextLabelStyle(string StyleName)
        {
            // Only valid on a button constructed with non-empty text, because lblText exists only
            // then.
            this.lblText.Style = Util.GetStyle(StyleName);
        }
        public void SetIconLabelText(string Text)
        {
            // Only valid on a button constructed with a non-empty icon. Unlike the Icon property,
            // it leaves the bindable Icon value unchanged.
            lblIcon.Text = Text;
        }
        public override void SetStyle(Style StyleParam, string StyleName)
        {
            base.SetStyle(StyleParam, StyleName);
            // A null style changes nothing beyond the base call.
            if (StyleParam != null)
            {
                // "btn-xs" reads only size setters and leaves colours as they were, while any
                // other name reads only colours. A size style and a colour style can therefore be
                // applied one after the other without undoing each other.
                if (StyleName == "btn-xs")
                {
                    if (lblIcon != null)
                    {
                        lblIcon.FontSize = StyleParam.GetSetterValueFromStyle<double>("FontSize");
                    }
                    if (lblText != null)
                    {
                        lblText.FontSize = StyleParam.GetSetterValueFromStyle<double>("FontSize");
                    }
                    slContainer.HeightRequest = StyleParam.GetSetterValueFromStyle<double>("HeightRequest");
                    slContainer.Padding = StyleParam.GetSetterValueFromStyle<Thickness>("Padding");
                }
                else
                {
                    if (lblIcon != null)
                    {
                        lblIcon.TextColor = StyleParam.GetColorFromStyle("TextColor");
                    }
                    if (lblText != null)
                    {
                        lblText.TextColor = StyleParam.GetColorFromStyle("TextColor");
                    }
                    slContainer.BackgroundColor = BackgroundColorOrg = StyleParam.GetColorFromStyle("BackgroundColor");
                    Color borderColor = StyleParam.GetColorFromStyle("BorderColor");
                    // A transparent border colour paints the 2-unit ring in the background colour
                    // so no border shows; any other colour shows as a visible border.
                    if (borderColor == Color.Transparent)
                    {
                        this.slContainerOuter.BackgroundColor = BackgroundColorOrg;
                    }
                    else
                    {
                        HasBorder = true;
                        slContainerOuter.BackgroundColor = borderColor;
                    }
                }
            }
        }
        public override void SetHeight(int Height)
        {
            base.SetHeight(Height);
            // Only the inner stack gets the height, so the outer stack's 2-unit padding above and
            // below adds to the button's overall height.
            slContainer.HeightRequest = Height;
        }
    }
}
