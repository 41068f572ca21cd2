/*
 * Wraps YorumListe rows; the list is null until set and, while null, is omitted from serialized
 * output.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class YorumListeServiceResponse
    {

        [JsonProperty(PropertyName = "YorumListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<YorumListeRowServiceResponse> YorumListe { get; set; }

    }
}
