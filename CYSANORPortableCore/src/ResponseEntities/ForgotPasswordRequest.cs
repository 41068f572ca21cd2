/*
 * A password-reset request whose UserName carries a Validation attribute with an email rule and a
 * Turkish format message.
 */
using CYSANOR.PortableCore.FormEntities;
using Newtonsoft.Json;

namespace CYSANOR.PortableCore.ResponseEntities
{
    public class ForgotPasswordRequest : RequestEntityBase
    {
        [Validation(true, "email", "", "", "", "{\"email\" : \"E-posta uygun formatlı değil.\"}", "", "", "")]
        public string UserName { get; set; }
    }
}
