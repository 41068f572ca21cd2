/*
 * List field subtype for button groups; it adds nothing to UIOMIListField, so only the type
 * differs.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIButtonGroup : UIOMIListField
    {
        public UIOMIButtonGroup()
        {
        }
    }
}
