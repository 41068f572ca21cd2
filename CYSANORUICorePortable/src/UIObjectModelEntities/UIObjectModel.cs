using System.Collections.Generic;
using System.Dynamic;
using Newtonsoft.Json;
using CYSANOR.UICorePortable.UIObjectModelItems;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    /// <summary>
    /// A page as a tree of items, with its header text and page parameters.
    /// </summary>
    public class UIObjectModel
    {
        [JsonProperty(PropertyName = "Header", NullValueHandling = NullValueHandling.Ignore)]
        public string Header { get; set; }

        [JsonProperty(PropertyName = "Children", NullValueHandling = NullValueHandling.Ignore)]
        public List<UIObjectModelItemBase> Children { get; set; }

        /// <summary>
        /// Page parameters, e.g. "MobileScroll": false.
        /// </summary>
        [JsonProperty(PropertyName = "ParamDict", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, object> ParamDict { get; set; }
    }

    /// <summary>
    /// Base of row objects whose properties can be filtered by user type.
    /// </summary>
    public class TORSATRADynamicObject : DynamicObject
    {
    }
}
