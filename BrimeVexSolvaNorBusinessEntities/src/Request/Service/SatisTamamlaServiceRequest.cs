/*
 * Completes a sale for a Baglanti using delivery and invoice address GUIDs, with a nested location
 * save request in baegsReq.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisTamamlaServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string TeslimatAdresiGUID { get; set; }
        public BaglantiLokasyonKaydetServiceRequest baegsReq { get; set; }
        public string FaturaAdresiGUID { get; set; }
    }
}
