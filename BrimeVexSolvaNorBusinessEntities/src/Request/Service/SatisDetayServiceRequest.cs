/*
 * Fetches one sale for a Baglanti, with the SozlesmeOlustur and UrunCoreObjectImageGetir flags,
 * both false unless set.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisDetayServiceRequest : BaseServiceRequest
    {
        public string SatisGUID { get; set; }
        public string BaglantiGUID { get; set; }
        public bool SozlesmeOlustur { get; set; }
        public bool UrunCoreObjectImageGetir { get; set; }
    }
}
