/*
 * Only GUID carries a Json.NET attribute that drops it when null. The other strings follow the
 * serializer's global settings, so with the defaults they are written out as null.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiFaturaBilgisiKaydetServiceResponse
    {
        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        public string AdSoyad { get; set; }
        public string EMail { get; set; }
        public string Telefon { get; set; }
        public string FirmaAdi { get; set; }
        public string TipKodu { get; set; }
        public string TCKN { get; set; }
        public string VergiNo { get; set; }
        public string VergiDairesi { get; set; }
    }
}
