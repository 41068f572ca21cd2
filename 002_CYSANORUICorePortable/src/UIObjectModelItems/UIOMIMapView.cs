using Newtonsoft.Json;
using CYSANOR.PortableCore.Formatters;
using CYSANOR.PortableCore.Helper;
using CYSANOR.PortableCore.ResourceProvider;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.PortableCore.Constants;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Map view container with no members of its own.
    /// </summary>
    public class UIOMIMapView : UIOMIContainer
    {
        public UIOMIMapView()
        {

        }
    }
}
