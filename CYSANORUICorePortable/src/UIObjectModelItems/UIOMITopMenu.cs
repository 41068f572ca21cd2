/*
 * List field subtype for top menus, adding no members beyond those inherited from UIOMIListField.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITopMenu : UIOMIListField
    {
        public UIOMITopMenu()
        {
        }
    }
}
