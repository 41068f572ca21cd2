/*
 * Returns one GUID string, which is omitted from serialized JSON when null.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class YorumEkleServiceResponse
    {

        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }

    }
}
