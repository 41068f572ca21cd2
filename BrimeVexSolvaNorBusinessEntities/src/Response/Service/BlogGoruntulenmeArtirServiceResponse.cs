/*
 * Returns a GUID and a view count. The count is an int, so it is always written, even when it is
 * 0.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BlogGoruntulenmeArtirServiceResponse
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int GoruntulenmeSayisi { get; set; }
    } 
}
