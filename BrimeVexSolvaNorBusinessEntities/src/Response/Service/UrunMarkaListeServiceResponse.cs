/*
 * Wraps UrunMarkaListe rows; with NullValueHandling.Ignore, a null list is left out of serialized
 * JSON entirely.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class UrunMarkaListeServiceResponse
    {
        [JsonProperty(PropertyName = "UrunMarkaListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<UrunMarkaListeRowServiceResponse> UrunMarkaListe { get; set; }
    }
}
