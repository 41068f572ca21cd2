/*
 * Returns just a GUID, left out of the JSON when null, so a null result serializes as an empty
 * object.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class EBultenEPostaOnaylaServiceResponse
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
    }
}
