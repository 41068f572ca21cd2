/*
 * Carries a UretimID string, an int UrunID and a Miktar string.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class UretimMalzemeListesiMalKabuluRequest
    {
        public string UretimID { get; set; }
        public int UrunID { get; set; }
        public string Miktar { get; set; }
    }
}
