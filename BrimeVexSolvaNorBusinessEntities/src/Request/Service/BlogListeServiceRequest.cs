/*
 * Requests the blog list for a Baglanti. A null BaglantiGUID is left out of the JSON, so the
 * request then carries only the base fields.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class BlogListeServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "BaglantiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }
    }
}
