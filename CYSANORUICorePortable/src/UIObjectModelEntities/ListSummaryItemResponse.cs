using System;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    /// <summary>
    /// One summary line under a list; ValueObj, Format and IsVisible carry JsonIgnore and never
    /// reach the client, so only the string Value is sent.
    /// </summary>
    public class ListSummaryItemResponse
    {
        /// <summary>
        /// Title text for list summary item (This value is presented in UI). 
        /// </summary>
        [Newtonsoft.Json.JsonProperty("t", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title { get; set; }

        /// <summary>
        /// Summary value of the list.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("v", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Value { get; set; }

        /// <summary>
        /// Object value of the list summary item (This value used before converting actual object to string. 
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public object ValueObj { get; set; }

        /// <summary>
        /// Format string for converting actual value (This value used before converting actual object to string (after formating)). 
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Format { get; set; }

        /// <summary>
        /// Code value for convenient use in business logic or UI logic.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("c", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Code value for convenient use in business logic or UI logic.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("c2", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Code2 { get; set; }

        /// <summary>
        /// This object can be null all the time. You can store your object for any reason.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cd", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object CustomData { get; set; }

        /// <summary>
        /// Determines if this item is visible.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool IsVisible { get; set; }
    }
}
