/*
 * Lists article summaries under a BaglantiGUID. Each row has a GUID, the _TR name and friendly
 * URL, an image and a placeholder image, a title, short text, a view count and a creation date.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BlogListeServiceResponse
    {
        /// <summary>
        /// BaglantiGUID and each row's GUID carry no attribute, so they are written as null when
        /// unset.
        /// </summary>
        public string BaglantiGUID { get; set; }
        /// <summary>
        /// A null list is dropped from the JSON, while an empty one is written as [].
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<BlogListeRowServiceResponse> BlogListe { get; set; }
    }

    public class BlogListeRowServiceResponse {
        public string GUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Adi_TR { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FriendlyURL_TR { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Resim { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Title { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ShortText { get; set; }
        /// <summary>
        /// The view count and date are always written, because the ignore-null setting has no
        /// effect on non-nullable types.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int GoruntulenmeSayisi { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime CreatedDate { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PlaceholderResim { get; set; }
    }
}
