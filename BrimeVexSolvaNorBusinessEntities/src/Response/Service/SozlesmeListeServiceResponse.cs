/*
 * Wraps rows under the JSON key SozlesmeListe, and each row maps four strings to explicit JSON
 * names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class SozlesmeListeServiceResponse
    {
        [JsonProperty(PropertyName = "SozlesmeListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<SozlesmeListeRowServiceResponse> SozlesmeListe { get; set; }
    }

    public class SozlesmeListeRowServiceResponse
    {
        /// <summary>
        /// Each JSON name matches its property name, so the attributes change only null handling: a
        /// null value is left out on write and a JSON null is skipped on read, leaving the property
        /// as it was.
        /// </summary>
        [JsonProperty(PropertyName = "SozlesmeAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string SozlesmeAdi { get; set; }
        [JsonProperty(PropertyName = "SozlesmeTipiAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string SozlesmeTipiAdi { get; set; }
        [JsonProperty(PropertyName = "SozlesmeTipiKodu", NullValueHandling = NullValueHandling.Ignore)]
        public string SozlesmeTipiKodu { get; set; }
        [JsonProperty(PropertyName = "SozlesmeYazi", NullValueHandling = NullValueHandling.Ignore)]
        public string SozlesmeYazi { get; set; }
    }
}
