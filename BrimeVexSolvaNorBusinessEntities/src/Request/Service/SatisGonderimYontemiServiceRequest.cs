/*
 * Asks for the shipping methods of a product in a sales region, with the region given as both an
 * int ID and a GUID.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisGonderimYontemiServiceRequest : BaseServiceRequest
    {
        public int SatisBolgesiID { get; set; }
        public string SatisBolgesiGUID { get; set; }
        public string UrunGUID { get; set; }
    }
}
