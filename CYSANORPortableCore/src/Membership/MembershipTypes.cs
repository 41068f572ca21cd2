using System;
using System.Linq;

namespace CYSANOR.PortableCore.Membership
{
    /// <summary>
    /// Login methods, user types and helpers for reading their names.
    /// </summary>
    public class MembershipTypes
    {
        /// <summary>
        /// Login yönteminin tipi.
        /// </summary>
        public enum EnmLoginType
        {
            /// <summary>
            /// Form Üzerinden
            /// </summary>
            Form,
            /// <summary>
            /// Facebook
            /// </summary>
            Facebook,
        }

        /// <summary>
        /// Kullanıcı Tipleri
        /// </summary>
        public enum EnmUserTypes
        {
            /// <summary>
            /// Normal Kullaniciya Ait Alan.
            /// Sistemin kullanici olarak hizmet verdigi bir firmanin Personalidir.
            /// </summary>
            NormalUser,
            /// <summary>
            /// Harici Firma Kullanicisina ait Alan
            /// Taşeron vb Gibi
            /// </summary>
            ExternalUserType1,
            /// <summary>
            /// Harici Firma Kullanicisina ait Alan
            /// Sürekli Servis Alanlar Gibi
            /// Musteri
            /// </summary>
            ExternalUserType2,
            /// <summary>
            /// Servisler Tarafından Kullanılan Hesaplar
            /// </summary>
            ServicesApp,
            /// <summary>
            /// Has no explicit value; it takes the next number after ServicesApp.
            /// </summary>
            API
        }

        /// <summary>
        /// Lists only the first three user types, leaving out ServicesApp and API.
        /// </summary>
        public static string[] UserTypes =
            {
                    MembershipTypes.EnmUserTypes.NormalUser.ToString(),
                    MembershipTypes.EnmUserTypes.ExternalUserType1.ToString(),
                    MembershipTypes.EnmUserTypes.ExternalUserType2.ToString(),
            };

        /// <summary>
        /// Every EnmUserTypes name in declaration order, unlike UserTypes.
        /// </summary>
        public static string[] UserTypesArr
        {
            get
            {
                return Enum.GetNames(typeof(MembershipTypes.EnmUserTypes)).ToArray();
            }
        }


        /// <summary>
        /// A static overload beside object.GetType, not hiding it: resolves a type from an
        /// assembly-qualified or namespace name; returns null when none is found.
        /// </summary>
        public static Type GetType(string NamespaceStr)
        {
            return System.Type.GetType(NamespaceStr);
        }
    }
}
