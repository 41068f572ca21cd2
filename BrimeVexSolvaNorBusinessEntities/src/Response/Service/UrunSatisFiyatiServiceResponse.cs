/*
 * Carries two prices and a currency as strings, each omitted from JSON output when null.
 */
using Newtonsoft.Json;
using System;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    /// <summary>
    /// Serializable also opens the type to runtime serialization beyond JSON; the prices stay
    /// strings, so their number format is whatever the sender wrote.
    /// </summary>
    [Serializable]
    public class UrunSatisFiyatiServiceResponse
    {
        [JsonProperty(PropertyName = "SatisFiyati", NullValueHandling = NullValueHandling.Ignore)]
        public string SatisFiyati { get; set; }
        [JsonProperty(PropertyName = "SatisFiyatiKDVli", NullValueHandling = NullValueHandling.Ignore)]
        public string SatisFiyatiKDVli { get; set; }
        [JsonProperty(PropertyName = "ParaBirimi", NullValueHandling = NullValueHandling.Ignore)]
        public string ParaBirimi { get; set; }
    }
}
