/*
 * Label subtype with no members of its own; only its type sets it apart.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMILabelStatusHistory : UIOMILabel
    {
        public UIOMILabelStatusHistory()
        {

        }
        
    }
}
