/*
 * Text field subtype for numeric input, adding no members of its own.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITextFieldNumeric : UIOMITextField
    {
        public UIOMITextFieldNumeric()
        {
        }
    }
}
