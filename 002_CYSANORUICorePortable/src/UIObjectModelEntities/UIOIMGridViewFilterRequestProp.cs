using CYSANOR.PortableCore.TypeExtensions;
using System;
using CYSANOR.PortableCore.Formatters;
using CYSANOR.PortableCore.ResourceProvider;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;


namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    /// <summary>
    /// Wrapper for a single string value.
    /// </summary>
    [Serializable]
    public class UIOIMGridViewFilterRequestProp
    {
        public string  StringValue { get; set; }
    }
}
