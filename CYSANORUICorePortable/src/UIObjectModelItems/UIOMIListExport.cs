/*
 * Container subtype for list export, adding no members beyond UIOMIContainer.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIListExport : UIOMIContainer
    {
        public UIOMIListExport()
        {

        }
    }
}
