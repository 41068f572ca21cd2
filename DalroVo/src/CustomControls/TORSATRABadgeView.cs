/*
 * Draws a Size-by-Size badge made of a box whose corner radius is half of Size, with a centred
 * white label on top of it. Text is a bindable property whose change handler copies each new value
 * onto the label, so bindings update what is shown. BoxColor reads and writes the box's colour
 * directly rather than through a bindable property.
 */
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    /// <summary>
    /// A count shown on a rounded box, e.g. beside a menu item.
    /// </summary>
    public class TORSATRABadgeView : Grid
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TORSATRABadgeView), null, propertyChanged: (bindable, oldValue, newValue) => ((TORSATRABadgeView)bindable).lblText.Text = (string)newValue);

        readonly TORSATRACircleBox box;
        readonly Label lblText;

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color BoxColor
        {
            get => box.Color;
            set => box.Color = value;
        }

        public TORSATRABadgeView(double Size, double FontSize)
        {
            WidthRequest = Size;
            HeightRequest = Size;
            box = new TORSATRACircleBox { CornerRadius = Size / 2 };
            lblText = new Label { FontSize = FontSize, TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
            // The box is added first so that the label, placed in the same grid cell, is drawn
            // over it.
            Children.Add(box);
            Children.Add(lblText);
        }
    }
}
