using Newtonsoft.Json;
using CYSANOR.PortableCore.Formatters;
using CYSANOR.PortableCore.ResourceProvider;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.Types;
using CYSANOR.PortableCore.Helper;
using CYSANOR.PortableCore.Concrete;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Slider built on the list field, so its positions come from ListItems.
    /// </summary>
    public class UIOMISlider : UIOMIListField
    {
        public UIOMISlider()
        {
        }
    }
}
