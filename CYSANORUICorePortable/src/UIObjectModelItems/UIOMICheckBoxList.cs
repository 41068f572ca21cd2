/*
 * Check box list kind of list field, with no members of its own beyond those inherited from
 * UIOMIListField.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMICheckBoxList : UIOMIListField
    {
        public UIOMICheckBoxList()
        {

        }
    }
}
