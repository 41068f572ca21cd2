/*
 * Response holding a single GUID, which is left out of the JSON when null.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiEMailAktivasyonServiceResponse
    {
        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }

    }
}
