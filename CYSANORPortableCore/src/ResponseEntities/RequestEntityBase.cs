/*
 * Fields shared by the client requests here: access token, device type, app version, type and
 * name, and an optional panel type. Null values are omitted from the JSON.
 */
using Newtonsoft.Json;

namespace CYSANOR.PortableCore.ResponseEntities
{
    public class RequestEntityBase
    {
        [JsonProperty(PropertyName = "AccessToken", NullValueHandling = NullValueHandling.Ignore)]
        public string AccessToken { get; set; }

        /// <summary>
        /// A byte is never null, so DeviceType is always written despite the null-ignore setting,
        /// as 0 when unset.
        /// </summary>
        [JsonProperty(PropertyName = "DeviceType", NullValueHandling = NullValueHandling.Ignore)]
        public byte DeviceType { get; set; }

        [JsonProperty(PropertyName = "AppVersion", NullValueHandling = NullValueHandling.Ignore)]
        public string AppVersion { get; set; }

        [JsonProperty(PropertyName = "AppType", NullValueHandling = NullValueHandling.Ignore)]
        public string AppType { get; set; }

        [JsonProperty(PropertyName = "AppName", NullValueHandling = NullValueHandling.Ignore)]
        public string AppName { get; set; }

        [JsonProperty(PropertyName = "PanelType", NullValueHandling = NullValueHandling.Ignore)]
        public byte? PanelType { get; set; }
    }
}
