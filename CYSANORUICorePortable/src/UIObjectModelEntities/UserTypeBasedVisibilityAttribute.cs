/*
 * Declares an attribute that puts three user-type visibility flags on a class, constructor, field,
 * method or property; it only stores the flags, and other code decides how they are read.
 * AllowMultiple lets one member carry several instances.
 */
using System;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    /// <summary>
    /// This Attribyte can be used for properties in TORSATRADynamicObject classes for decoring visibillity based on user type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Property,
AllowMultiple = true)]
    public class UserTypeBasedVisibilityAttribute : Attribute
    {
        public bool IsVisibleToNormalUser { get; set; }

        public bool IsVisibleToExternalUserType1 { get; set; }

        public bool IsVisibleToExternalUserType2 { get; set; }

        /// <summary>
        /// Only the normal-user flag is required, so [UserTypeBasedVisibility(true)] leaves both
        /// external-user flags false.
        /// </summary>
        public UserTypeBasedVisibilityAttribute(bool IsVisibleToNormalUser, bool IsVisibleToExternalUserType1 = false, bool IsVisibleToExternalUserType2 = false)
        {
            this.IsVisibleToNormalUser = IsVisibleToNormalUser;

            this.IsVisibleToExternalUserType1 = IsVisibleToExternalUserType1;

            this.IsVisibleToExternalUserType2 = IsVisibleToExternalUserType2;
        }
    }
}
