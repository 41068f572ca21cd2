/*
 * An Editor subclass with no added members, giving it a distinct type.
 */
using DalroVo.Library.MultiLanguage;
using DalroVo.Models;
using Xamarin.Forms;

namespace DalroVo.CustomControls
{
    public class TORSATRAEditor : Editor
    {
    }
}
