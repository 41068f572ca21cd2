/*
 * Repeatable attribute that attaches up to five code strings to a class, constructor, field,
 * method or property. Each string is stored in the settable property of the same name.
 */
using System;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor |
        AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Property,
        AllowMultiple = true)]
    public class AuthCodeAttribute : Attribute
    {
        public string AuthCodeNormalUser { get; set; }
        public string AuthCodeExternalUserType1 { get; set; }
        public string AuthCodeExternalUserType2 { get; set; }
        public string AuthCodeServicesApp { get; set; }
        public string AuthCodeAPI { get; set; }

        /// <summary>
        /// Only the normal-user code must be passed. The four other codes default to null, so an
        /// attribute given one argument carries null in every other property.
        /// </summary>
        public AuthCodeAttribute(
            string AuthCodeNormalUser,
            string AuthCodeExternalUserType1 = null,
            string AuthCodeExternalUserType2 = null,
            string AuthCodeServicesApp = null,
            string AuthCodeAPI = null)
        {
            this.AuthCodeNormalUser = AuthCodeNormalUser;
            this.AuthCodeExternalUserType1 = AuthCodeExternalUserType1;
            this.AuthCodeExternalUserType2 = AuthCodeExternalUserType2;
            this.AuthCodeServicesApp = AuthCodeServicesApp;
            this.AuthCodeAPI = AuthCodeAPI;
        }
    }
}
