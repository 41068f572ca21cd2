/*
 * Wraps a mobile reply: a typed view-model payload or redirect details naming a URL and a view, on
 * top of the shared status and alert fields of ResponseEntityBase. Null members are left out of
 * the JSON, so a reply carrying only one of the two writes just that one; when T is a value type
 * the payload is always written.
 */
using CYSANOR.PortableCore.ResponseEntities;
using Newtonsoft.Json;
using System;

namespace CYSANOR.PortableCore.MobileResponseEntities
{
    [Serializable]
    public class TORSATRAMobileRedirectResponse
    {
        [JsonProperty(PropertyName = "RequestUrl", NullValueHandling = NullValueHandling.Ignore)]
        public string RequestUrl { get; set; }

        [JsonProperty(PropertyName = "ViewName", NullValueHandling = NullValueHandling.Ignore)]
        public string ViewName { get; set; }
    }


    [Serializable]
    public class TORSATRAMobileResponse<T> : ResponseEntityBase
    {
        [JsonProperty(PropertyName = "ViewModelResponse", NullValueHandling = NullValueHandling.Ignore)]
        public T ViewModelResponse { get; set; }

        [JsonProperty(PropertyName = "RedirectResponse", NullValueHandling = NullValueHandling.Ignore)]
        public TORSATRAMobileRedirectResponse RedirectResponse { get; set; }
    }
}
