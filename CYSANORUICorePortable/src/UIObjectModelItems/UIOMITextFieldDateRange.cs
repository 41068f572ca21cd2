/*
 * Text field subtype for date ranges, adding no members of its own.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITextFieldDateRange : UIOMITextField
    {
        public UIOMITextFieldDateRange()
        {

        }
        
    }
}
