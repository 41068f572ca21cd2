/*
 * One row of five strings; only Comment and CreatedDate carry JsonProperty with
 * NullValueHandling.Ignore, so only they are dropped when null, while GUID, BaglantiGUID and
 * BaglantiAdi are written out as null.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class YorumListeRowServiceResponse
    {
        public string GUID { get; set; }
        public string BaglantiGUID { get; set; }
        public string BaglantiAdi { get; set; }

        [JsonProperty(PropertyName = "Comment", NullValueHandling = NullValueHandling.Ignore)]
        public string Comment { get; set; }
        [JsonProperty(PropertyName = "CreatedDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedDate { get; set; }
    }
}
