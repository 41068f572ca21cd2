/*
 * Extends BaseServiceRequest with BaglantiGUID. The Json.NET attribute fixes its name and leaves
 * it out of serialized output when it is null.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
   public class BaglantiEMailAktivasyonServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "BaglantiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }
    }
}
