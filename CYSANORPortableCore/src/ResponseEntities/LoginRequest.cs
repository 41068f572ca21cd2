/*
 * Login request with device identity and credentials; RememberMe is text rather than a bool, and
 * the token and app fields are inherited.
 */
using Newtonsoft.Json;

namespace CYSANOR.PortableCore.ResponseEntities
{
    public class LoginRequest : RequestEntityBase
    {
        public string DeviceID { get; set; }

        public string DeviceName { get; set; }
        public string DeviceModel { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string RememberMe { get; set; }
    }
}
