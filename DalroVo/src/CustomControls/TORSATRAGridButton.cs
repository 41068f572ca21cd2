/*
 * A TORSATRAButton whose constructor passes the icon and text on with the fixed values true, 20
 * and 3.
 */
using DalroVo.Models;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRAGridButton : TORSATRAButton
    {
        public TORSATRAGridButton(string Icon, string Text) : base(Icon, Text, true, 20, 3)
        {
        }
    }
}
