/*
 * Container subtype for a list summary, with no members beyond those inherited from
 * UIOMIContainer.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIListSummary : UIOMIContainer
    {
        public UIOMIListSummary()
        {
        }
    }
}
