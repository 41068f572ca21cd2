/*
 * Returns contact and billing fields: name, e-mail, phone, company, a type code, TCKN, tax number
 * and tax office.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiLokasyonKaydetServiceResponse
    {
        /// <summary>
        /// Only GUID is dropped when null, and the other strings are written as null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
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
