/*
 * Select list subtype that adds no members; only the type differs from UIOMISelectList.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIMultiSelectList : UIOMISelectList
    {
        public UIOMIMultiSelectList()
        {

        }
    }
}
