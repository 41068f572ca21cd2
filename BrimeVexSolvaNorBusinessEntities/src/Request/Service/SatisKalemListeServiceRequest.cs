/*
 * Asks for the lines of one sale, page by page. PageNo and PageSize are nullable, so Ignore drops
 * them when unset. The bool image flag is always written, and is false by default.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisKalemListeServiceRequest : BaseServiceRequest
    {
        public string SatisGUID { get; set; }
        [JsonProperty(PropertyName = "UrunCoreObjectImageGetir", NullValueHandling = NullValueHandling.Ignore)]
        public bool UrunCoreObjectImageGetir { get; set; } = false;
        [JsonProperty(PropertyName = "PageNo", NullValueHandling = NullValueHandling.Ignore)]
        public int? PageNo { get; set; }
        [JsonProperty(PropertyName = "PageSize", NullValueHandling = NullValueHandling.Ignore)]
        public int? PageSize { get; set; }
    }
}
