/*
 * List field subtype for tree lists, adding no members beyond those inherited from UIOMIListField.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITreeList : UIOMIListField
    {
        public UIOMITreeList()
        {

        }
    }
}
