/*
 * Sends an e-mail address and a reset link string for a forgotten-password request; each is
 * omitted from the JSON when null.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class BaglantiSifremiUnuttumServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "EPosta", NullValueHandling = NullValueHandling.Ignore)]
        public string EPosta { get; set; }
        [JsonProperty(PropertyName = "SifreSifirlamaLinki", NullValueHandling = NullValueHandling.Ignore)]
        public string SifreSifirlamaLinki { get; set; }
    }
}
