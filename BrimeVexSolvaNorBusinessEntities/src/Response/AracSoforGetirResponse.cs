/*
 * Response carrying a driver's ID and name, a vehicle ID and a warehouse shipment planning ID.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class AracSoforGetirResponse : ResponseEntityBase
    {
        public int SoforID { get; set; }
        public int AracID { get; set; }
        public string SoforAdi { get; set; }
        public int DepoSevkiyatPlanlamaID { get; set; }
    }
}
