/*
 * A request that sends one geographic coordinate along with the shared request fields.
 */
using CYSANOR.PortableCore.DataTypes;
using Newtonsoft.Json;

namespace CYSANOR.PortableCore.ResponseEntities
{
    public class LocationUpdateRequest : RequestEntityBase
    {
        public CYSANOR.PortableCore.DataTypes.GeoCoordinate Location { get; set; }
    }
}
