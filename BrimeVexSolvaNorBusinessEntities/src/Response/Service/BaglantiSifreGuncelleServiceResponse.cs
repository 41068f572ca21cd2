/*
 * Returns only a GUID, which is omitted from the JSON when null, leaving an empty object.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiSifreGuncelleServiceResponse
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }
    }
}
