/*
 * Asks for site settings by site GUID alone. It stands apart from BaseServiceRequest but uses the
 * same JSON name for that field.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SiteAyarlariGetirRequest
    {
        [JsonProperty(PropertyName = "OneScreenERPSiteGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string OneScreenERPSiteGUID { get; set; }
    }
}
