/*
 * Holds a list of GUID and name pairs. A null list drops out of the JSON, but null fields inside a
 * row are still written.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BolgeListeServiceResponse
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<BolgeListeRowServiceResponse> BolgeListe { get; set; }
    }
    public class BolgeListeRowServiceResponse {
        public string GUID { get; set; }
        public string Adi { get; set; }
    }

}
