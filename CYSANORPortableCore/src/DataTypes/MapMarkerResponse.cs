using Newtonsoft.Json;

namespace CYSANOR.PortableCore.DataTypes 
{
    /// <summary>
    /// The string fields and Draggable are left out of the JSON when they are null. Location has no
    /// such setting, so it is always written, as null if unset.
    /// </summary>
    public class MapMarkerResponse
    {
        /// <summary>
        /// Marker ID'si
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ID { get; set; }

        /// <summary>
        /// Marker tipi
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// Marker'ın coğrafi koordinatları
        /// </summary>
        public GeoCoordinate Location { get; set; }

        /// <summary>
        /// Marker başlığı
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Title { get; set; }

        /// <summary>
        /// Marker içerik açıklaması
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Content { get; set; }

        /// <summary>
        /// Marker popup penceresine eklenecek link
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Link { get; set; }

        /// <summary>
        /// Marker taşınabilir mi
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Draggable { get; set; }
    }
}
