/*
 * Result type with a numeric BaglantiID, a GUID, user and display names and an e-mail. Null
 * strings are written as null.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiKaydetServiceResponse
    {
        public int BaglantiID { get; set; }
        public string GUID { get; set; }
        public string KullaniciAdi { get; set; }
        public string Adi { get; set; }
        public string EPosta { get; set; }
    }
}
