/*
 * Server connection reply giving a logo source and whether forgot-password is shown.
 */
using Newtonsoft.Json;

namespace CYSANOR.PortableCore.ResponseEntities
{
    public class ServerConnectResponse : ResponseEntityBase
    {
        public string LogoSource { get; set; }
        public bool ForgotPasswordVisible { get; set; }
    }
}
