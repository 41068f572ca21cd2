/*
 * Reply to a login: the LoginResult outcome, the user's UserInfo, and an optional panel number.
 */
using CYSANOR.PortableCore.Membership;
using CYSANOR.PortableCore.Membership.Result;

namespace CYSANOR.PortableCore.ResponseEntities
{
    public class LoginResponse : ResponseEntityBase
    {
        public LoginResult Result { get; set; }
        public UserInfo UserInfo { get; set; }
        public int? RedirectPanelType { get; set; }
    }
}
