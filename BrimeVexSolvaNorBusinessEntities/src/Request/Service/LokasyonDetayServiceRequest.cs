/*
 * Requests one location's details by GUID, with a GeoCoordinate sent alongside.
 */
using CYSANOR.PortableCore.DataTypes;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class LokasyonDetayServiceRequest : BaseServiceRequest
    {
        public string GUID { get; set; }
        public GeoCoordinate Koordinat { get; set; }
    }
}
