/*
 * Fetches one product for a Baglanti within a sales region, carrying both a GUID and a
 * FriendlyURL. It also has flags for stock, shipping methods and images, and lists of extra info
 * codes. Every property carries Ignore, but only the strings and lists can be null, so only those
 * are ever dropped.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class UrunDetayServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "BaglantiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }
        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        [JsonProperty(PropertyName = "FriendlyURL", NullValueHandling = NullValueHandling.Ignore)]
        public string FriendlyURL { get; set; }
        [JsonProperty(PropertyName = "SatisBolgesiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string SatisBolgesiGUID { get; set; }
        /// <summary>
        /// The three bools are always written, false when unset, because Ignore has no effect on a
        /// non-nullable value.
        /// </summary>
        [JsonProperty(PropertyName = "StokBilgisiGetir", NullValueHandling = NullValueHandling.Ignore)]
        public bool StokBilgisiGetir { get; set; }
        [JsonProperty(PropertyName = "GonderimYontemiGetir", NullValueHandling = NullValueHandling.Ignore)]
        public bool GonderimYontemiGetir { get; set; }
        [JsonProperty(PropertyName = "UrunCoreObjectImageGetir", NullValueHandling = NullValueHandling.Ignore)]
        public bool UrunCoreObjectImageGetir { get; set; }
        /// <summary>
        /// A null list is omitted, while an empty list is still written as [].
        /// </summary>
        [JsonProperty(PropertyName = "EkBilgiGrupKoduListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> EkBilgiGrupKoduListe { get; set; }
        [JsonProperty(PropertyName = "EkBilgiKodListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> EkBilgiKodListe { get; set; }
    }
}
