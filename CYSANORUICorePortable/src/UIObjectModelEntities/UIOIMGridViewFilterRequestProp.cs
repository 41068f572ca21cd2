/*
 * Serializable wrapper around one string value, with no other state.
 */
using System;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;


namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    [Serializable]
    public class UIOIMGridViewFilterRequestProp
    {
        public string  StringValue { get; set; }
    }
}
