/*
 * Wraps rows under the JSON key LokasyonListe, which is omitted on write when it is null. Each row
 * repeats the Mahalle, Ilce and Il GUID and name strings of LokasyonDetayServiceResponse, but
 * without the int IDs, the Bolge fields or the flags.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class LokasyonListeServiceResponse
    {
        [JsonProperty(PropertyName = "LokasyonListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<LokasyonListeRowServiceResponse> LokasyonListe { get; set; }
    }

    public class LokasyonListeRowServiceResponse
    {
        public string GUID { get; set; }
        public string Adi { get; set; }
        public string MahalleGUID { get; set; }
        public string MahalleAdi { get; set; }
        public string IlceGUID { get; set; }
        public string IlceAdi { get; set; }
        public string IlGUID { get; set; }
        public string IlAdi { get; set; }
    }
}
