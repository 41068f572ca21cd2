/*
 * Maps one JSON object to strings and nullable ints through Json.NET, with every property marked
 * to be left out when null. Each attribute repeats the C# name as PropertyName, which pins the key
 * even if the serializer uses a naming strategy such as camel case, because explicitly given names
 * are not rewritten by default. On reading, a null token is skipped, so the property keeps its
 * default of null. The FaturaAdresi members come as ID, GUID and Adi triples for the Il, Ilce and
 * Mahalle levels.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiFaturaBilgisiDetayServiceResponse
    {
        /// <summary>
        /// Because null is never written, a reader of the JSON cannot tell a missing key from a
        /// property that was null.
        /// </summary>
        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }

        [JsonProperty(PropertyName = "Adi", NullValueHandling = NullValueHandling.Ignore)]
        public string Adi { get; set; }

        [JsonProperty(PropertyName = "TipKodu", NullValueHandling = NullValueHandling.Ignore)]
        public string TipKodu { get; set; }

        [JsonProperty(PropertyName = "TipAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string TipAdi { get; set; }

        [JsonProperty(PropertyName = "FirmaUnvani", NullValueHandling = NullValueHandling.Ignore)]
        public string FirmaUnvani { get; set; }

        [JsonProperty(PropertyName = "VergiDairesi", NullValueHandling = NullValueHandling.Ignore)]
        public string VergiDairesi { get; set; }

        [JsonProperty(PropertyName = "VergiNo", NullValueHandling = NullValueHandling.Ignore)]
        public string VergiNo { get; set; }


        [JsonProperty(PropertyName = "FaturaAdresi", NullValueHandling = NullValueHandling.Ignore)]
        public string FaturaAdresi { get; set; }

        /// <summary>
        /// int? lets the ID be dropped entirely: null is omitted from the output, while 0 is still
        /// written as 0.
        /// </summary>
        [JsonProperty(PropertyName = "FaturaAdresiIlID", NullValueHandling = NullValueHandling.Ignore)]
        public int? FaturaAdresiIlID { get; set; }

        [JsonProperty(PropertyName = "FaturaAdresiIlGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string FaturaAdresiIlGUID { get; set; }

        [JsonProperty(PropertyName = "FaturaAdresiIlAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string FaturaAdresiIlAdi { get; set; }

        [JsonProperty(PropertyName = "FaturaAdresiIlceID", NullValueHandling = NullValueHandling.Ignore)]
        public int? FaturaAdresiIlceID { get; set; }

        [JsonProperty(PropertyName = "FaturaAdresiIlceGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string FaturaAdresiIlceGUID { get; set; }

        [JsonProperty(PropertyName = "FaturaAdresiIlceAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string FaturaAdresiIlceAdi { get; set; }

        [JsonProperty(PropertyName = "FaturaAdresiMahalleID", NullValueHandling = NullValueHandling.Ignore)]
        public int? FaturaAdresiMahalleID { get; set; }

        [JsonProperty(PropertyName = "FaturaAdresiMahalleGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string FaturaAdresiMahalleGUID { get; set; }

        [JsonProperty(PropertyName = "FaturaAdresiMahalleAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string FaturaAdresiMahalleAdi { get; set; }

        [JsonProperty(PropertyName = "AdSoyad", NullValueHandling = NullValueHandling.Ignore)]
        public string AdSoyad { get; set; }


        /// <summary>
        /// As with every member here, an empty string is still written; only null is omitted.
        /// </summary>
        [JsonProperty(PropertyName = "TCKN", NullValueHandling = NullValueHandling.Ignore)]
        public string TCKN { get; set; }
    }
}
