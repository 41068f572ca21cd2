/*
 * Plain result type holding a numeric ID, a GUID, user and display names, an e-mail and an access
 * token. With no JSON attributes, null members are still written.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiGirisYapServiceResponse
    {
        public int ID { get; set; }
        public string GUID { get; set; }
        public string KullaniciAdi { get; set; }
        public string Adi { get; set; }
        public string EPosta { get; set; }
        public string AccessToken { get; set; }
    }
}
