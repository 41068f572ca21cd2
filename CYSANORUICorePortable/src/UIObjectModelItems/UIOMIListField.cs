/*
 * Base for fields that offer a list of items. The items go to JSON under lf-li and the detail id
 * under lf-dsd-id, while the data source type, source and parameter flag are never serialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIListField : UIOMIFormField
    {
        [JsonProperty(PropertyName = "lf-li", NullValueHandling = NullValueHandling.Ignore)]
        public List<ListItem> ListItems { get; set; }

        [JsonIgnore]
        public string DataSourceType { get; set; }

        [JsonIgnore]
        public bool DataSourceHasParameters { get; set; }

        [JsonIgnore]
        public string DataSource { get; set; }

        [JsonProperty(PropertyName = "lf-dsd-id", NullValueHandling = NullValueHandling.Ignore)]
        public string DataSourceDetailID { get; set; }

        /// <summary>
        /// Newtonsoft calls ShouldSerializeListItems by name. Subclasses override it to return
        /// false, which drops lf-li from their output.
        /// </summary>
        public virtual bool ShouldSerializeListItems()
        {
            return true;
        }

        /// <summary>
        /// DBID is written only when RenderID is true; both members are inherited.
        /// </summary>
        public override bool ShouldSerializeDBID()
        {
            return RenderID;
        }
    }
}
