/*
 * List field subtype for sliders, adding no members beyond UIOMIListField.
 */
using Newtonsoft.Json;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMISlider : UIOMIListField
    {
        public UIOMISlider()
        {
        }
    }
}
