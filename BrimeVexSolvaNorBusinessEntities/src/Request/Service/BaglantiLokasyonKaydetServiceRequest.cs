/*
 * Carries the fields for saving a delivery location of a Baglanti record: contact name and phone,
 * address parts and a coordinate. SatisKaydetServiceRequest and SatisTamamlaServiceRequest both
 * embed this type as a nested object, so the same shape travels both on its own and inside a sale
 * request.
 */
using CYSANOR.PortableCore.DataTypes;
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class BaglantiLokasyonKaydetServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "BaglantiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }
        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        public string Adi { get; set; }
        public string TeslimatIlgiliKisiAdSoyad { get; set; }
        public string TeslimatIlgiliKisiTelefon { get; set; }
        public string Adres { get; set; }
        /// <summary>
        /// Il, Ilce and Mahalle IDs are nullable, so null means no value was chosen, which is
        /// distinct from an ID of 0.
        /// </summary>
        public int? IlID { get; set; }
        public int? IlceID { get; set; }
        public int? MahalleID { get; set; }
        public string BinaNo { get; set; }
        public string IcKapiNo { get; set; }
        public string KatNo { get; set; }
        /// <summary>
        /// GeoCoordinate comes from CYSANOR.PortableCore.DataTypes. Its JSON shape depends on that
        /// type.
        /// </summary>
        public GeoCoordinate Koordinat { get; set; }
        public bool Kaydedildi { get; set; } = false;
    }
}
