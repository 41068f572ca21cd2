/*
 * Holds one GUID string under the JSON key GUID, which is left out on write when it is null.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class IletisimFormuEkleServiceResponse
    {
        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
    }
}
