/*
 * Holds one content page as strings: a GUID, the _TR name, body, title, description and friendly
 * URL, and an image. Each is omitted when null, so a record with only some fields set yields a
 * JSON object holding just those keys.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class IcerikDetayServiceResponse
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Adi_TR { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Yazi_TR { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Title_TR { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Description_TR { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FriendlyURL_TR { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Resim { get; set; }
    }
}
