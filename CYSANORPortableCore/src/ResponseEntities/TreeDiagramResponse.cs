/*
 * Describes a tree for a diagram: a root node with two depth figures, and nodes that nest children
 * of the same type. Node members are written as id, pid, level, name, title, className and
 * children, so Description goes out as name and CssClass as className.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CYSANOR.PortableCore.ResponseEntities
{
    /// <summary>
    /// Nothing here computes VerticalDepth or MaximumDepth from the nodes; they are set by the code
    /// that builds the response.
    /// </summary>
    public class TreeDiagramResponse
    {
        /// <summary>
        /// Only the root is held here; every other node hangs off a Children list below it.
        /// </summary>
        public TreeDiagramNodeResponse Node { get; set; }
        public int VerticalDepth { get; set; }
        public int MaximumDepth { get; set; }
    }
    /// <summary>
    /// ID and Level are ints and are always written despite NullValueHandling.Ignore; PID, the text
    /// fields and Children are left out of the JSON when null.
    /// </summary>
    public class TreeDiagramNodeResponse
    {
        /// <summary>
        /// ID
        /// </summary>
        [JsonProperty(PropertyName = "id", NullValueHandling = NullValueHandling.Ignore)]
        public int ID { get; set; }
        /// <summary>
        /// Parent ID
        /// </summary>
        [JsonProperty(PropertyName = "pid", NullValueHandling = NullValueHandling.Ignore)]
        public int? PID { get; set; }
        /// <summary>
        /// Seviye
        /// </summary>
        [JsonProperty(PropertyName = "level", NullValueHandling = NullValueHandling.Ignore)]
        public int Level { get; set; }
        /// <summary>
        /// Node Adı
        /// </summary>
        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }
        /// <summary>
        /// Başlık (Toolip)
        /// </summary>
        [JsonProperty(PropertyName = "title", NullValueHandling = NullValueHandling.Ignore)]
        public string Title { get; set; }
        /// <summary>
        /// Node CSS Classı
        /// </summary>
        [JsonProperty(PropertyName = "className", NullValueHandling = NullValueHandling.Ignore)]
        public string CssClass { get; set; }
        /// <summary>
        /// Alt Nodelar
        /// </summary>
        [JsonProperty(PropertyName = "children", NullValueHandling = NullValueHandling.Ignore)]
        public List<TreeDiagramNodeResponse> Children { get; set; }
    }
}
