/*
 * Text field subtype for password input, adding no members of its own.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITextFieldPassword : UIOMITextField
    {
        public UIOMITextFieldPassword()
        {

        }
    }
}
