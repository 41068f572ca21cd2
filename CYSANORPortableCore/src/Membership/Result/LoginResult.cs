/*
 * Holds the outcome of a login attempt: a result kind, an error code and description for failures,
 * and the user's ID, name, e-mail, photo, language and a per-language text list. It is a plain
 * property bag with no logic, and LoginResponse carries it as its Result.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.PortableCore.Membership.Result
{
    public class LoginResult
    {
        public enum EnmLoginResultTypes
        {
            Error,
            Success,
            PendingVerificationCode,
        }
        public enum EnmLoginResultErrorCodes
        {
            UsernameEmpty,
            PasswordEmpty,
            UsernameOrPasswordWrong,
            UserDeleted,
            UserTypeNotValid,
            EMailActivationPending,
            UserAccountApprovalPending,
            Custom,
        }

        /// <summary>
        /// A new instance reads as Error with error code UsernameEmpty, because both enums default
        /// to their first member.
        /// </summary>
        public EnmLoginResultTypes Result { get; set; }
        public EnmLoginResultErrorCodes ErrorCode { get; set; }
        public string CustomErrorCode { get; set; }

        public string ErrorDescription { get; set; }

        /// <summary>
        /// A byte here, while UserInfo stores an EnmUserTypes; UserInfo.ChangeUserType accepts
        /// exactly this byte form.
        /// </summary>
        public byte UserType { get; set; }
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string UserEMail { get; set; }
        public string UserPhoto { get; set; }

        public string UserLanguage { get; set; }
        public MLKontrolResponse MLKontrolResponse { get; set; }

    }
}
