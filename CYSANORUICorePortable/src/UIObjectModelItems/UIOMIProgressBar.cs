/*
 * Form field subtype for a progress bar, adding no members beyond those inherited from
 * UIOMIFormField.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIProgressBar : UIOMIFormField
    {
        public UIOMIProgressBar()
        {
        }
    }
}
