/*
 * Carries two int location IDs, each reading 0 when unset.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SatisBolgesiGetirRequest
    {
        public int BaglantiLokasyonID { get; set; }
        public int TeslimatLokasyonID { get; set; }
    }
}
