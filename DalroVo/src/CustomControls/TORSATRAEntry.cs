/*
 * An Entry subclass with no added members, giving it a distinct type.
 */
using DalroVo.Library.MultiLanguage;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRAEntry: Entry
    {
    }
}
