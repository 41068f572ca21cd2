/*
 * Lists question-and-answer rows under a BaglantiGUID. Each row has a GUID plus the same _TR, _EN
 * and _DE question and answer texts and creation date as the detail type.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class FAQListeServiceResponse
    {
        /// <summary>
        /// BaglantiGUID and the row GUIDs carry no attribute, so they are written even when null.
        /// </summary>
        public string BaglantiGUID { get; set; }
        /// <summary>
        /// A null list is omitted from the JSON, while an empty list is written as [].
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FAQListeRowServiceResponse> FAQListe { get; set; }
    }

    public class FAQListeRowServiceResponse {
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
        /// Non-nullable, so each row always includes its date, written as DateTime.MinValue when
        /// unset.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime CreatedDate { get; set; }
    }
}
