/*
 * Builds a rounded, shadowed button from an optional SVG icon and optional text, and raises
 * OnClick when the enabled control is tapped. The constructor nests several views: an outer
 * shadowed Frame, a padded StackLayout, a flat inner Frame, and two StackLayouts that stack the
 * icon above the label. The constructor's Icon and Text arguments decide once which child views
 * exist. Later calls to Text, SetStyle and SetHeight only restyle those views. Styles are looked
 * up by name through Util.GetStyle and applied by SetStyle.
 */
using System;
using CYSANOR.UICorePortable.UIObjectModelItems;
using FFImageLoading.Svg.Forms;
using DalroVo.Models;
using DalroVo.UIMobileCore;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRAButtonWithImage : TORSATRAButtonBase
    {
        private Frame frmContainerOuter;
        private Frame frmContainer;
        /// <summary>
        /// Its 2-unit padding around frmContainer is painted by SetStyle, with the border colour
        /// or, when the style has no border, the background colour, so it works as the border ring.
        /// </summary>
        private StackLayout slContainerOuter;
        private StackLayout slContainer;
        private StackLayout slContainerInner;
        private SvgCachedImage ImageIcon;
        private Label lblText;

        /// <summary>
        /// Raised by the tap recognizer only while IsEnabled is true at the moment of the tap.
        /// </summary>
        public event EventHandler OnClick;

        public static readonly BindableProperty StyleNameProperty = BindableProperty.Create(nameof(StyleName), typeof(string), typeof(TORSATRAButtonWithImage), "", propertyChanged: (bindable, oldValue, newValue) => ((TORSATRAButtonWithImage)bindable).SetStyle(Models.Util.GetStyle((string)newValue), (string)newValue));
        public string StyleName
        {
            get
            {
                return (string)GetValue(StyleNameProperty);
            }
            set
            {
                SetValue(StyleNameProperty, value);
                // Applies the style as soon as the name is set, even an unchanged one; a value set
                // through a binding is applied by the property-changed callback.
                SetStyle(Models.Util.GetStyle(value), value);
            }
        }

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TORSATRAButtonWithImage), "");
        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
                // lblText exists only when the constructor received non-empty text, so an
                // icon-only button keeps the text but does not show it.
                if (lblText != null)
                {
                    lblText.Text = value;
                }
            }
        }

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(string), typeof(TORSATRAButtonWithImage), "");
        public string CommandParameter
        {
            get
            {
                return (string)GetValue(CommandParameterProperty);
            }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        private bool HasBorder { get; set; } = false;

        public UIOMIButton UIOMIButton { get; set; }

        public UIOMIHyperLink UIOMIHyperLink { get; set; }

        /// <summary>
        /// Background colour of the last applied style other than "btn-xs"; SetStyle also paints
        /// the border ring with it when the style's border is transparent.
        /// </summary>
        private Color BackgroundColorOrg { get; set; }

        /// <summary>
        /// Icon may be a full http(s) URL or a path relative to the base URL. A null or empty Icon
        /// or Text leaves that view out, and an empty Text also narrows the side padding.
        /// </summary>
        public TORSATRAButtonWithImage(string Icon, string Text)
        {
            frmContainerOuter = new Frame();
            frmContainer = new Frame();
            slContainerOuter = new StackLayout();
            slContainer = new StackLayout() { };
            slContainerInner = new StackLayout() { };

            // A single recognizer is added to the whole control at the end of the constructor, so
            // taps on the frames, icon or label all reach it.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Command = new Command(parameter =>
            {
                if (OnClick != null && this.IsEnabled)
                {
                    OnClick(this, new EventArgs());
                }
            });

            frmContainerOuter.Padding = frmContainer.Padding = new Thickness(0, 0, 0, 0);
            frmContainerOuter.Content = slContainerOuter;
            // Both frames share a 15-unit radius and clip to it, so the padded ring of
            // slContainerOuter between them shows as a rounded border.
            frmContainerOuter.CornerRadius =
            frmContainer.CornerRadius = 15;
            frmContainer.HasShadow = false;
            frmContainer.IsClippedToBounds = frmContainerOuter.IsClippedToBounds = true;
            frmContainerOuter.HasShadow = true;
            frmContainer.WidthRequest = 50;
            base.Children.Add(frmContainerOuter);

            slContainerOuter.Padding = new Thickness(2, 2, 2, 2);
            slContainerOuter.Children.Add(frmContainer);

            slContainer.Padding = new Thickness(15, 3, 15, 3);
            // Default height of the content area; SetHeight and the "btn-xs" style replace it.
            slContainer.HeightRequest = 30;
            slContainer.HorizontalOptions = LayoutOptions.FillAndExpand;
            slContainer.VerticalOptions = LayoutOptions.FillAndExpand;
            frmContainer.Content = slContainer;
            slContainer.Children.Add(slContainerInner);

            slContainerInner.HorizontalOptions = LayoutOptions.FillAndExpand;
            slContainerInner.Orientation = StackOrientation.Vertical;
            slContainerInner.VerticalOptions = LayoutOptions.FillAndExpand;
            if (!String.IsNullOrEmpty(Icon))
            {
                ImageIcon = new SvgCachedImage();
                // StartsWith("http") also matches https, so both absolute forms pass unchanged;
                // "img/a.svg" becomes the value of Util.GetBaseUrl(true) followed by "img/a.svg".
                if (!Icon.StartsWith("http"))
                {
                    Icon = Util.GetBaseUrl(true) + Icon;
                }
                ImageIcon.Source = ImageSource.FromUri(new Uri(Icon));

                // With text, the icon is a 70x70 tile with a 15-unit top margin above the label.
                // Without text, it keeps its natural size, centred with a 6-unit left margin.
                if (!string.IsNullOrEmpty(Text))
                {
                    ImageIcon.Aspect = Aspect.AspectFill;
                    ImageIcon.HorizontalOptions = LayoutOptions.CenterAndExpand;
                    ImageIcon.HeightRequest = 70;
                    ImageIcon.WidthRequest = 70;
                    ImageIcon.Margin = new Thickness(0, 15, 0, 0);
                }
                else
                {
                    ImageIcon.HorizontalOptions = LayoutOptions.Center;
                    ImageIcon.Margin = new Thickness(6, 0, 0, 0);
                }
                slContainerInner.Children.Add(ImageIcon);
            }

            if (!String.IsNullOrEmpty(Text))
            {
                // FontSize is set after the style, so the "DefaultFontSize" value takes precedence
                // over any FontSize in "btnwImageLabel".
                lblText = new Label() { Style = Util.GetStyle("btnwImageLabel") };
                lblText.Text = Text;
                lblText.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");

                // Clears any margin from the label style when an icon is present, so the label
                // sits directly under the icon.
                if (!String.IsNullOrEmpty(Icon))
                {
                    lblText.Margin = new Thickness(0, 0, 0, 0);
                }
                lblText.HorizontalOptions = LayoutOptions.CenterAndExpand;
                lblText.HorizontalTextAlignment = TextAlignment.Center;
                lblText.VerticalOptions = LayoutOptions.CenterAndExpand;
                slContainerInner.Children.Add(lblText);
            }
            else
            {
                // Icon-only buttons get 5-unit side padding instead of the 15 set above.
                slContainer.Padding = new Thickness(5, 3, 5, 3);
            }
            GestureRecognizers.Add(tapGestureRecognizer);
        }

        /// <summary>
        /// lblText exists only for buttons constructed with non-empty text.
        /// </summary>
        public void SetTextLabelStyle(string StyleName)
        {
            lblText.Style = Util.GetStyle(StyleName);
        }

        /// <summary>
        /// The style named "btn-xs" changes only sizes: label font size, content height and padding
        /// come from its setters, and earlier colours are kept. Any other non-null style sets the
        /// text colour, background and border ring. A null style reaches only the base
        /// implementation.
        /// </summary>
        public override void SetStyle(Style StyleParam, string StyleName)
        {
            base.SetStyle(StyleParam, StyleName);

            if (StyleParam != null)
            {
                if (StyleName == "btn-xs")
                {
                    if (lblText != null)
                    {
                        lblText.FontSize = Util.GetSetterValueFromStyle<double>(StyleParam, "FontSize");
                    }
                    slContainer.HeightRequest = Util.GetSetterValueFromStyle<double>(StyleParam, "HeightRequest");
                    slContainer.Padding = Util.GetSetterValueFromStyle<Thickness>(StyleParam, "Padding");
                }
                else
                {
                    if (lblText != null)
                    {
                        this.lblText.TextColor = Util.GetColorFromStyle(StyleParam, "TextColor");
                    }
                    slContainer.BackgroundColor = BackgroundColorOrg = Util.GetColorFromStyle(StyleParam, "BackgroundColor");
                    Color BorderColor = Util.GetColorFromStyle(StyleParam, "BorderColor");
                    // A transparent BorderColor means no border, so the ring takes the background
                    // colour and the button looks borderless.
                    if (BorderColor == Color.Transparent)
                    {
                        slContainerOuter.BackgroundColor = BackgroundColorOrg;
                    }
                    else
                    {
                        this.HasBorder = true;
                        slContainerOuter.BackgroundColor = BorderColor;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the height on to slContainer as well, replacing its 30-unit default.
        /// </summary>
        public override void SetHeight(int Height)
        {
            base.SetHeight(Height);
            slContainer.HeightRequest = Height;
        }
    }
}
