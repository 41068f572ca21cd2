/*
 * Holds one question and its answer in three suffixed variants, _TR, _EN and _DE, with a GUID and
 * a creation date. All strings drop out of the JSON when null.
 */
using Newtonsoft.Json;
using System;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class FAQDetayServiceResponse
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Soru_TR { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Soru_EN { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Soru_DE { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Cevap_TR { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Cevap_EN { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Cevap_DE { get; set; }
        /// <summary>
        /// Unlike the strings above, the date is always written, and an unset value appears as
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime CreatedDate { get; set; }
    }
}
