using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Autocomplete input. Its options are not sent with the field.
    /// </summary>
    public class UIOMITextFieldAutoComplete : UIOMIListField
    {
        /// <summary>
        /// ListItems is never written for this type, even when it is filled.
        /// </summary>
        public override bool ShouldSerializeListItems()
        {
            return false;
        }

        /// <summary>
        /// DBID is always written, whatever RenderID holds.
        /// </summary>
        public override bool ShouldSerializeDBID()
        {
            return true;
        }
    }
}
