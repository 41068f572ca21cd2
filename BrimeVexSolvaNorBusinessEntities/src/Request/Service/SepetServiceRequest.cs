/*
 * Fetches the basket of a Baglanti, with three bool flags that stay false unless the caller sets
 * them.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SepetServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public bool SatisYoksaOlustur { get; set; }
        public bool SozlesmeOlustur { get; set; }
        public bool UrunCoreObjectImageGetir { get; set; }
    }
}
