
/*
 * Text field subtype for dates, adding no members of its own.
 */
namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITextFieldDate : UIOMITextField
    {
        public UIOMITextFieldDate()
        {
        }
    }
}
