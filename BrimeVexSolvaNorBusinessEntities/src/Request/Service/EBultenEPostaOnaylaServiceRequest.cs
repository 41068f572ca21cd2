/*
 * Confirms a newsletter address by GUID. BaglantiGUID is dropped from the JSON when null; GUID has
 * no such attribute.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class EBultenEPostaOnaylaServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "BaglantiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }
        public string GUID { get; set; }
    }
}
