/*
 * Has the same six members as the other access-token result but is a separate class. Lacking JSON
 * attributes, its null strings are serialized as null.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiHariciGirisYapServiceResponse
    {
        public int ID { get; set; }
        public string GUID { get; set; }
        public string KullaniciAdi { get; set; }
        public string Adi { get; set; }
        public string EPosta { get; set; }
        public string AccessToken { get; set; }
    }
}
