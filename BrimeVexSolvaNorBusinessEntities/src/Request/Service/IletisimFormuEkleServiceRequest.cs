/*
 * Carries a contact form submission: name, e-mail, phone, company, subject and message, plus the
 * source it came from. Only BaglantiGUID is dropped from the JSON when null; the other strings
 * follow the serializer's own null handling.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class IletisimFormuEkleServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "BaglantiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }
        public string AdSoyad { get; set; }
        public string EMail { get; set; }
        public string Telefon { get; set; }
        public string FirmaAdi { get; set; }
        public string Konu { get; set; }
        public string Mesaj { get; set; }
        /// <summary>
        /// KaynakURL and KaynakKodu travel as plain strings.
        /// </summary>
        public string KaynakURL { get; set; }
        public string KaynakKodu { get; set; }
    }
}
