/*
 * Common base for object model responses. It adds a parameter dictionary and two optional flags to
 * the shared response entity base.
 */
using System.Collections.Generic;
using CYSANOR.UICorePortable.UIObjectModelItems;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    public class UIObjectModelResponseBase : ResponseEntityBase
    {
        [JsonProperty(PropertyName = "ParamDict", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, object> ParamDict { get; set; }

        /// <summary>
        /// These flags are nullable, so each is omitted from the JSON unless a caller sets it.
        /// </summary>
        [JsonProperty(PropertyName = "IsModalStateValid", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsModalStateValid { get; set; }

        [JsonProperty(PropertyName = "HasObjectBinding", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasObjectBinding { get; set; }

        /// <summary>
        /// Marked JsonIgnore, so this list never reaches the serialized output.
        /// </summary>
        [JsonIgnore]
        public List<string> lstGlobalParameters { get; set; }
    }

}
