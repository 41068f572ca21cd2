/*
 * Sends a device ID with its push notification token, plus the shared request fields.
 */
using Newtonsoft.Json;

namespace CYSANOR.PortableCore.ResponseEntities
{
    public class RegisterPushNotificationTokenRequest : RequestEntityBase
    {
        public string DeviceID { get; set; }
        public string Token { get; set; }
    }
}
