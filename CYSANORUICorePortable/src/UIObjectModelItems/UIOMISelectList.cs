/*
 * List field subtype for select lists and the base of UIOMIMultiSelectList, adding no members of
 * its own.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMISelectList : UIOMIListField
    {
        public UIOMISelectList()
        {

        }
    }
}
