/*
 * Declares the three fields inherited by most request classes here: site GUID, IP address and
 * MacID. Each of these is omitted from the JSON when null.
 */
using CYSANOR.PortableCore.DataTypes;
using Newtonsoft.Json;
using System;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    /// <summary>
    /// SerializableAttribute is not inherited, so subclasses are not themselves marked by it.
    /// </summary>
    [Serializable]
    public class BaseServiceRequest
    {
        [JsonProperty(PropertyName = "OneScreenERPSiteGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string OneScreenERPSiteGUID { get; set; }
        [JsonProperty(PropertyName = "IPAddress", NullValueHandling = NullValueHandling.Ignore)]
        public string IPAddress { get; set; }
        [JsonProperty(PropertyName = "MacID", NullValueHandling = NullValueHandling.Ignore)]
        public string MacID { get; set; }
    }
}
