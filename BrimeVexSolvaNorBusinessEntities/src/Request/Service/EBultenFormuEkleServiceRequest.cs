/*
 * Submits an e-mail address to the newsletter form, optionally tied to a Baglanti whose GUID is
 * omitted from the JSON when null.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class EBultenFormuEkleServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "BaglantiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }
        public string EMail { get; set; }   
    }
}
