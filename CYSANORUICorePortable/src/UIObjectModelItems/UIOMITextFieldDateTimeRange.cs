/*
 * Text field subtype for date-time ranges, adding no members of its own.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITextFieldDateTimeRange : UIOMITextField
    {
        public UIOMITextFieldDateTimeRange()
        {
        }
    }
}
