/*
 * Extends BaseServiceRequest with BaglantiGUID, GUID, and a Koordinat of the GeoCoordinate type
 * from CYSANOR.PortableCore.DataTypes.
 */
using CYSANOR.PortableCore.DataTypes;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
   public class BaglantiLokasyonDetayServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string GUID { get; set; }
        public GeoCoordinate Koordinat { get; set; }
    }
}
