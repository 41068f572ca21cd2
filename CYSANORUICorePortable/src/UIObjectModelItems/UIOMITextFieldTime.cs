
/*
 * Text field subtype for time input, adding no members.
 */
namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITextFieldTime : UIOMITextField
    {
        public UIOMITextFieldTime()
        {
        }
    }
}
