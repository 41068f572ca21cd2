/*
 * Shapes autocomplete results for JSON: items carrying label, value, category, similarity score
 * and an optional parent label and value, plus a flag for an exact match of the searched term.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CYSANOR.PortableCore.ResponseEntities
{
    public class AutoCompleteItem
    {
        public string label;
        public string value;
        public string cat;
        public double similarity;

        /// <summary>
        /// Omitted from JSON when null, unlike the public fields above, which Json.NET writes even
        /// when null, so cat appears as null when not given.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string parentLabel { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string parentValue { get; set; }

        /// <summary>
        /// similarity defaults to 1 when the caller gives no score.
        /// </summary>
        public AutoCompleteItem(string label, string value, string cat = null, double similarity = 1, string parentLabel = null, string parentValue = null)
        {
            this.label = label;
            this.value = value;
            this.cat = cat;
            this.similarity = similarity;
            this.parentLabel = parentLabel;
            this.parentValue = parentValue;
        }
    }

    public class AutoCompleteResponse : ResponseEntityBase
    {
        /// <summary>
        /// No constructor creates this list, so it is null until assigned.
        /// </summary>
        public List<AutoCompleteItem> ItemList { get; set; }

        /// <summary>
        /// Aranan ifade listede var mı?
        /// </summary>
        public bool ContainsExactMatchTerm { get; set; }
    }
}
