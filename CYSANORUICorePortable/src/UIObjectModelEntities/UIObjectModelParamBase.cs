/*
 * Empty base class with no members and only a parameterless constructor.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    public class UIObjectModelParamBase
    {
        public UIObjectModelParamBase()
        {
        }
    }

}
