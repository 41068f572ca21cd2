/*
 * Describes a user across requests: identity and token, user and login type, domain fields,
 * working-period and location filters, and approval and edit-mode flags. Three constructors set
 * different starting states, and ChangeUserType converts a numeric type into the enum.
 * CalisilanSirketSecimiGoster is the only member computed from other state.
 */
using System;
using System.Collections.Generic;

namespace CYSANOR.PortableCore.Membership
{
    [Serializable]
    public class UserInfo
    {
        public int UserID { get; set; }

        public string GUID { get; set; }

        public string EMail { get; set; }

        public string UserName { get; set; }

        public string AccessToken { get; set; }

        public string Name { get; set; }

        public Membership.MembershipTypes.EnmUserTypes UserType { get; set; }

        public MembershipTypes.EnmLoginType LoginType { get; set; }

        public string ProfilePhoto { get; set; }

        /// <summary>
        /// Nests a second UserInfo of the same shape; nothing here fills it or limits how deep it
        /// goes.
        /// </summary>
        public UserInfo SubUserInfo { get; set; }

        public CustomUserData CustomData { get; set; }

        #region Domain

        public int? DomainID { get; set; }

        public int? SubDomainID { get; set; }

        public string DomainName { get; set; }

        public string DomainPrefix { get; set; }

        #endregion

        #region Filtreleme Alanları

        public int? CalisilanYil { get; set; }
        public int? CalisilanAy { get; set; }
        public int? CalisilanDepoID { get; set; }
        public int? CalisilanLokasyonID { get; set; }
        public int? CalisilanIstasyonID { get; set; }
        public int? CalisilanTerminalAlanID { get; set; }
        public string CalisilanTerminalAlanIDEnc { get; set; }
        public int? CalisilanTerminalAlanTipiID { get; set; }
        public string CalisilanTerminalAlanTipiIDEnc { get; set; }
        /// <summary>
        /// Derived on each read from UserType, so there is no setter and nothing to keep in sync:
        /// true only for NormalUser, false for the two external types, ServicesApp and API.
        /// </summary>
        public bool CalisilanSirketSecimiGoster
        {
            get
            {
                return this.UserType == MembershipTypes.EnmUserTypes.NormalUser;
            }
        }

        #endregion

        public int? CalisanID { get; set; }

        public int? ServicesAppID { get; set; }

        public string Theme { get; set; }

        public bool MembershipCompleted { get; set; }
        public bool TermsOfUseApproved { get; set; }
        public bool Approved { get; set; }

        /// <summary>
        /// Three-state: the full constructor sets true, the GUID-only constructor sets false, and
        /// the parameterless constructor leaves it null.
        /// </summary>
        public bool? UyelikYapildi { get; set; }

        public bool MultiLanguageEditMode { get; set; }
        public bool CoreUIEditMode { get; set; }
        public string Language { get; set; }

        /// <summary>
        /// No constructor creates this list, so it is null until assigned.
        /// </summary>
        public List<int> lstUserGroupID { get; set; }

        public UserInfo()
        {

        }
        /// <summary>
        /// Leaves UserName, LoginType, the domain fields and the filter fields at their defaults.
        /// </summary>
        public UserInfo(int userID, string guid, string email, string name, Membership.MembershipTypes.EnmUserTypes userType)
        {
            this.UserID = userID;
            this.GUID = guid;
            this.EMail = email;
            this.Name = name;
            this.UserType = userType;

            this.UyelikYapildi = true;
        }
        public UserInfo(string guid)
        {
            this.GUID = guid;
            this.UyelikYapildi = false;
        }

        /// <summary>
        /// Parses the byte through its decimal text, e.g. 2 becomes "2" and yields
        /// ExternalUserType2; a number with no named member, such as 9, still parses and is stored
        /// as that raw value.
        /// </summary>
        public void ChangeUserType(byte userType)
        {
            this.UserType = (MembershipTypes.EnmUserTypes)Enum.Parse(typeof(MembershipTypes.EnmUserTypes), userType.ToString());
        }
    }

    /// <summary>
    /// Has no members; it is the declared type of UserInfo.CustomData.
    /// </summary>
    [Serializable]
    public class CustomUserData
    {
    }
}
