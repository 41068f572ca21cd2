/*
 * Holds one article in full: a GUID, the _TR name, body, title, description and friendly URL, an
 * image, a view count and a creation date. The strings drop out of the JSON when null. The view
 * count and date are value types and are always written.
 */
using Newtonsoft.Json;
using System;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BlogDetayServiceResponse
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
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int GoruntulenmeSayisi { get; set; }
        /// <summary>
        /// An unset date is not omitted but serializes as DateTime.MinValue.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime CreatedDate { get; set; }
    }
}
