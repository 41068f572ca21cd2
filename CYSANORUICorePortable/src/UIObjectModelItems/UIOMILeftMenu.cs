/*
 * List field subtype for left menus, adding no members of its own.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMILeftMenu : UIOMIListField
    {
        public UIOMILeftMenu()
        {

        }
    }
}
