/*
 * Carries two string fields, an integer UrunID defaulting to 0, and Miktar as text.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoMalKabuluRequest
    {
        public string DepoMalKabuluID { get; set; }
        public string MalKabuluTipKodu { get; set; }
        public int UrunID { get; set; }
        public string Miktar { get; set; }
    }
}
