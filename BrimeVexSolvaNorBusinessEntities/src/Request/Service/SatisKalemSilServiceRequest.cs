/*
 * Identifies a sale line for removal by its GUID, along with the Baglanti and product GUIDs.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisKalemSilServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string SatisKalemGUID { get; set; }
        public string UrunGUID { get; set; }
    }
}
