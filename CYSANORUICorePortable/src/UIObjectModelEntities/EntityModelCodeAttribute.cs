/*
 * Repeatable attribute that tags a class, constructor, field, method or property with one model
 * code string, which the constructor stores unchanged.
 */
using System;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor |
        AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Property,
        AllowMultiple = true)]
    public class EntityModelCodeAttribute : Attribute
    {
        public string EntityModelCode { get; set; }

        public EntityModelCodeAttribute(
            string EntityModelCode)
        {
            this.EntityModelCode = EntityModelCode;
        }
    }
}
