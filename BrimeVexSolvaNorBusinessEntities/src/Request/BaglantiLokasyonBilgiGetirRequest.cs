/*
 * Carries two integer IDs as a plain request body; either one reads 0 when unset.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request {
    public class BaglantiLokasyonBilgiGetirRequest {
        public int BaglantiLokasyonID { get; set; }
        public int BaglantiID { get; set; }
    }
}
