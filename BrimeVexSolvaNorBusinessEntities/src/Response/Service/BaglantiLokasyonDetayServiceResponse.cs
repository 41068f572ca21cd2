/*
 * Describes one address in full: a name, a delivery contact name and phone, free address text, and
 * three region levels, each given by GUID, nullable numeric ID and name. Building, inner door and
 * floor numbers complete it. Every member except the closing flag is skipped in the JSON when
 * null.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiLokasyonDetayServiceResponse
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Adi { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TeslimatIlgiliKisiAdSoyad { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TeslimatIlgiliKisiTelefon { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Adres { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IlGUID { get; set; }
        /// <summary>
        /// The numeric IDs are nullable, so an unset ID is left out of the JSON instead of being
        /// written as 0.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? IlID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IlAdi { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IlceGUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? IlceID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IlceAdi { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MahalleGUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? MahalleID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MahalleAdi { get; set; }
        /// <summary>
        /// Building, door and floor numbers are kept as strings, so values with letters or slashes
        /// fit, and nothing here parses them.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BinaNo { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IcKapiNo { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string KatNo { get; set; }
        /// <summary>
        /// This is the only member without the ignore attribute. As a bool it is always written,
        /// and it is false unless the producer sets it.
        /// </summary>
        public bool Kaydedildi { get; set; }
    }
}
