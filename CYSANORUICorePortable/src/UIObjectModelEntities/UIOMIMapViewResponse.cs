/*
 * Gives the shared map response type a name in this namespace, adding no members.
 */
using CYSANOR.PortableCore.DataTypes;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    public class UIOMIMapViewResponse : CYSANOR.PortableCore.DataTypes.MapResponse
    {

    }
}
