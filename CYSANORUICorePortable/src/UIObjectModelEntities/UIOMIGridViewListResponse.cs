/*
 * Grid response holding a list of grid rows, where each row can contain its own grid, plus a fixed
 * type tag.
 */
using System.Collections.Generic;
using CYSANOR.PortableCore.ResponseEntities;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    public class UIOMIGridViewListResponse : UIObjectModelResponseBase
    {
        [JsonProperty(PropertyName = "gvl", NullValueHandling = NullValueHandling.Ignore)]
        public List<UIOMIGridViewListRowResponse> GridViewList { get; set; }

        /// <summary>
        /// Read-only and constant, so every serialized instance carries rt with this class name.
        /// </summary>
        [JsonProperty(PropertyName = "rt", NullValueHandling = NullValueHandling.Ignore)]
        public string ResponseType { get { return "UIOMIGridViewListResponse"; } }
    }
}
