/*
 * Marker attribute with no data that can be placed any number of times on classes, constructors,
 * fields, methods and properties.
 */
using System;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor |
        AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Property,
        AllowMultiple = true)]
    public class AllowHtmlAttribute : Attribute
    {


        public AllowHtmlAttribute()
        {
            
        }
    }
}
