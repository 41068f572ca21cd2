
/*
 * Text field subtype for e-mail input, adding no members.
 */
namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITextFieldEMail : UIOMITextField
    {

        public UIOMITextFieldEMail()
        {
        }
        
    }
}
