/*
 * Asks for a product's distribution calendar in a sales region, carrying the region as both an int
 * ID and a GUID.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisDagitimTakvimiServiceRequest : BaseServiceRequest
    {
        public int SatisBolgesiID { get; set; }
        public string SatisBolgesiGUID { get; set; }
        public string UrunGUID { get; set; }
    }
}
