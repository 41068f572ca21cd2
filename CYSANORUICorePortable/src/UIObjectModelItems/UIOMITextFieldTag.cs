/*
 * List field that leaves its list items out of the JSON but always writes DBID, whatever RenderID
 * holds.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMITextFieldTag : UIOMIListField
    {
        public override bool ShouldSerializeListItems()
        {
            return false;
        }
        public override bool ShouldSerializeDBID()
        {
            return true;
        }
    }
}
