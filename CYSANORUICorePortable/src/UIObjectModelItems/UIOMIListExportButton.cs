/*
 * Button subtype for list export, with no members beyond UIOMIButton.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIListExportButton : UIOMIButton
    {
        public UIOMIListExportButton()
        {

        }
    }
}
