
/*
 * Text field subtype for date and time values, adding no members.
 */
namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITextFieldDateTime : UIOMITextField
    {
        public UIOMITextFieldDateTime()
        {
        }
    }
}
