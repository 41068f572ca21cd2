/*
 * A list cell whose empty stack layout takes its background colour from the bound item's
 * BackgroundColor property.
 */
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRAViewCell : ViewCell
    {
        public TORSATRAViewCell()
        {
            StackLayout sl_main = new StackLayout();
            sl_main.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");
            View = sl_main;
        }
    }
}
