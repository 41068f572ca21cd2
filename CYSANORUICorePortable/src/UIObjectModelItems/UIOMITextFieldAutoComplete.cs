using Newtonsoft.Json;
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Autocomplete input. Its options are not sent with the field.
    /// </summary>
    public class UIOMITextFieldAutoComplete : UIOMIListField
    {
        /// <summary>
        /// The text shown for Value, e.g. the product name for a product id.
        /// </summary>
        [JsonProperty(PropertyName = "tfac-av", NullValueHandling = NullValueHandling.Ignore)]
        public string AlternativeValue { get; set; }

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
