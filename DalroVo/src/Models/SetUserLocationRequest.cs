/*
 * Request entity, extending RequestEntityBase, that adds one GeoCoordinate location property.
 */
using CYSANOR.PortableCore.DataTypes;
using CYSANOR.PortableCore.ResponseEntities;


namespace DalroVo.Models
{
    public class SetUserLocationRequest : RequestEntityBase
    {
        public GeoCoordinate Location { get; set; }
    }
}
