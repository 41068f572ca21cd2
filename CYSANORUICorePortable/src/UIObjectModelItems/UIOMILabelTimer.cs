/*
 * Label subtype that adds no members; the type alone marks it.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMILabelTimer : UIOMILabel
    {
        public UIOMILabelTimer()
        {

        }

    }
}
