/*
 * Carries a string DepoSevkiyatID, an integer UrunID defaulting to 0, and Miktar as text.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatPaketleRequest
    {
        public string DepoSevkiyatID { get; set; }
        public int UrunID { get; set; }
        public string Miktar { get; set; }
    }
}
