/*
 * Asks for one page of the locations of the Baglanti named by BaglantiGUID.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class BaglantiLokasyonListeServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "BaglantiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }
        /// <summary>
        /// PageNo and PageSize are plain int, so the Ignore setting never drops them, and an unset
        /// value is sent as 0.
        /// </summary>
        [JsonProperty(PropertyName = "PageNo", NullValueHandling = NullValueHandling.Ignore)]
        public int PageNo { get; set; }
        [JsonProperty(PropertyName = "PageSize", NullValueHandling = NullValueHandling.Ignore)]
        public int PageSize { get; set; }
    }
}
