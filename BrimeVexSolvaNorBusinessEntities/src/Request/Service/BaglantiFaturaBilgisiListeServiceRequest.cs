/*
 * Extends BaseServiceRequest with BaglantiGUID and paging values. PageNo and PageSize are
 * non-nullable ints, so NullValueHandling.Ignore never drops them, and they are written as 0 when
 * unset.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
   public class BaglantiFaturaBilgisiListeServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "BaglantiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }

        [JsonProperty(PropertyName = "PageNo", NullValueHandling = NullValueHandling.Ignore)]
        public int PageNo { get; set; }

        [JsonProperty(PropertyName = "PageSize", NullValueHandling = NullValueHandling.Ignore)]
        public int PageSize { get; set; }
    }
}
