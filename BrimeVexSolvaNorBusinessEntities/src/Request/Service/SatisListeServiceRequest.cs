/*
 * Asks for one page of a Baglanti's sales. PageNo and PageSize are plain int, so Ignore never
 * drops them, and an unset page goes out as 0.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisListeServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        [JsonProperty(PropertyName = "PageNo", NullValueHandling = NullValueHandling.Ignore)]
        public int PageNo { get; set; }
        [JsonProperty(PropertyName = "PageSize", NullValueHandling = NullValueHandling.Ignore)]
        public int PageSize { get; set; }
    }
}
