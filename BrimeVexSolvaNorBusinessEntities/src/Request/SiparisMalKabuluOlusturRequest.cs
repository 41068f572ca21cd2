/*
 * Carries a SatinAlmaSiparisID string, an int UrunID and a Miktar string.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SiparisMalKabuluOlusturRequest
    {
        public string SatinAlmaSiparisID { get; set; }
        public int UrunID { get; set; }
        public string Miktar { get; set; }
    }

  
}
