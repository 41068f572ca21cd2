/*
 * Container subtype for a map view that adds no members to UIOMIContainer.
 */
using Newtonsoft.Json;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIMapView : UIOMIContainer
    {
        public UIOMIMapView()
        {

        }
    }
}
