/*
 * Returns just a GUID, which is omitted when null, leaving an empty JSON object.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class EBultenFormuEkleServiceResponse
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
    }
}
