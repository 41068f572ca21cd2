/*
 * A label that acts as a tappable link. The constructor applies the "lnkHyperLink" style and adds
 * a tap recognizer that raises OnClick only while the label is enabled. SetStyle copies only the
 * text colour from another style and leaves the rest of the label's style as it is.
 */
using System;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.Models;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRAHyperLink : Label
    {
        public event EventHandler OnClick;

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(string), typeof(TORSATRAButton), "");
        private Color TextColorOrg { get; set; }

        public UIOMIHyperLink UIOMIHyperLink { get; set; }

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

        public TORSATRAHyperLink()
        {
            this.Style = Util.GetStyle("lnkHyperLink");

            var tapGestureRecognizer = new TapGestureRecognizer();
            // IsEnabled is read on each tap, so disabling the link later stops OnClick without
            // removing the recognizer.
            tapGestureRecognizer.Command = new Command(parameter =>
            {
                if (OnClick != null && this.IsEnabled)
                {
                    OnClick(this, new EventArgs());
                }

            });
            this.GestureRecognizers.Add(tapGestureRecognizer);
        }

        public void SetStyle(Style StyleParam)
        {
            this.TextColor = Util.GetColorFromStyle(StyleParam, "TextColor");
        }
    }
}
