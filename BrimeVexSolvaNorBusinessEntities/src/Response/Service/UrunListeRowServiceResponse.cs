/*
 * Maps one row of a service response to and from JSON with Newtonsoft. Each property is bound by
 * an explicit JsonProperty name equal to its own name. Every attribute sets
 * NullValueHandling.Ignore, so null members are left out when serializing, and a JSON null is
 * skipped when deserializing, which leaves the property at its default. Nested lists reuse
 * DinamikAlanServiceResponse, CoreObjectImageServiceResponse and ListItem as element types.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class UrunListeRowServiceResponse
    {
        /// <summary>
        /// ID is a non-nullable int, so with NullValueHandling.Ignore a JSON null is skipped and ID
        /// stays 0 instead of failing the read; 0 therefore cannot tell a missing ID from a real
        /// zero.
        /// </summary>
        [JsonProperty(PropertyName = "ID", NullValueHandling = NullValueHandling.Ignore)]
        public int ID { get; set; }
        [JsonProperty(PropertyName = "UrunGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string UrunGUID { get; set; }
        [JsonProperty(PropertyName = "Kodu", NullValueHandling = NullValueHandling.Ignore)]
        public string Kodu { get; set; }
        [JsonProperty(PropertyName = "FirmaKodu", NullValueHandling = NullValueHandling.Ignore)]
        public string FirmaKodu { get; set; }
        [JsonProperty(PropertyName = "Adi", NullValueHandling = NullValueHandling.Ignore)]
        public string Adi { get; set; }
        /// <summary>
        /// Uses the shared ListItem type from CYSANOR.PortableCore, so its shape follows that
        /// library. It is null when the service omits it.
        /// </summary>
        [JsonProperty(PropertyName = "UrunGrupListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<CYSANOR.PortableCore.ResponseEntities.ListItem> UrunGrupListe { get; set; }
        [JsonProperty(PropertyName = "UrunGrupAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string UrunGrupAdi { get; set; }
        [JsonProperty(PropertyName = "UrunAltGrupAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string UrunAltGrupAdi { get; set; }
        [JsonProperty(PropertyName = "UrunAltGrupFriendlyURL", NullValueHandling = NullValueHandling.Ignore)]
        public string UrunAltGrupFriendlyURL { get; set; }
        /// <summary>
        /// SatisFiyati and SatisFiyatiKDVli are plain decimals, so an omitted or null value reads
        /// as 0, whereas the Indirimli prices below are decimal? and stay null instead.
        /// </summary>
        [JsonProperty(PropertyName = "SatisFiyati", NullValueHandling = NullValueHandling.Ignore)]
        public decimal SatisFiyati { get; set; }
        [JsonProperty(PropertyName = "SatisFiyatiKDVli", NullValueHandling = NullValueHandling.Ignore)]
        public decimal SatisFiyatiKDVli { get; set; }
        /// <summary>
        /// Nullable, so on serialization a null here is dropped entirely rather than written as
        /// zero, and the receiver sees no key. IndirimliSatisFiyatiVar is a separate bool and is
        /// not derived from these values in this class.
        /// </summary>
        [JsonProperty(PropertyName = "IndirimliSatisFiyatiYuzde", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IndirimliSatisFiyatiYuzde { get; set; }
        [JsonProperty(PropertyName = "IndirimliSatisFiyati", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IndirimliSatisFiyati { get; set; }
        [JsonProperty(PropertyName = "IndirimliSatisFiyatiKDVli", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IndirimliSatisFiyatiKDVli { get; set; }
        [JsonProperty(PropertyName = "IndirimliSatisFiyatiVar", NullValueHandling = NullValueHandling.Ignore)]
        public bool IndirimliSatisFiyatiVar { get; set; }
        [JsonProperty(PropertyName = "ParaBirimi", NullValueHandling = NullValueHandling.Ignore)]
        public string ParaBirimi { get; set; }
        [JsonProperty(PropertyName = "ParaBirimiKodu", NullValueHandling = NullValueHandling.Ignore)]
        public string ParaBirimiKodu { get; set; }
        [JsonProperty(PropertyName = "ParaBirimiKodu2", NullValueHandling = NullValueHandling.Ignore)]
        public string ParaBirimiKodu2 { get; set; }
        [JsonProperty(PropertyName = "FavoriyeEklenmis", NullValueHandling = NullValueHandling.Ignore)]
        public bool FavoriyeEklenmis { get; set; }
        /// <summary>
        /// MusaitStokMiktari is decimal? while MusaitStokVar is its own bool; neither is computed
        /// from the other here, so the sender fills each one separately.
        /// </summary>
        [JsonProperty(PropertyName = "MusaitStokMiktari", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MusaitStokMiktari { get; set; }
        [JsonProperty(PropertyName = "MusaitStokVar", NullValueHandling = NullValueHandling.Ignore)]
        public bool MusaitStokVar { get; set; }
        [JsonProperty(PropertyName = "FriendlyURL", NullValueHandling = NullValueHandling.Ignore)]
        public string FriendlyURL { get; set; }
        [JsonProperty(PropertyName = "Title", NullValueHandling = NullValueHandling.Ignore)]
        public string Title { get; set; }
        [JsonProperty(PropertyName = "Description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }
        [JsonProperty(PropertyName = "AnasayfadaGoster", NullValueHandling = NullValueHandling.Ignore)]
        public bool AnasayfadaGoster { get; set; }
        /// <summary>
        /// Three lists share DinamikAlanServiceResponse as their element type; each is null when
        /// absent and, while null, is left out on serialization.
        /// </summary>
        [JsonProperty(PropertyName = "EkBilgiListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<DinamikAlanServiceResponse> EkBilgiListe { get; set; }
        [JsonProperty(PropertyName = "UrunOzellikListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<DinamikAlanServiceResponse> UrunOzellikListe { get; set; }
        [JsonProperty(PropertyName = "FotografListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<DinamikAlanServiceResponse> FotografListe { get; set; }
        [JsonProperty(PropertyName = "PlaceholderResim", NullValueHandling = NullValueHandling.Ignore)]
        public string PlaceholderResim { get; set; }
        [JsonProperty(PropertyName = "MarkaAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string MarkaAdi { get; set; }
        [JsonProperty(PropertyName = "GonderimYontemiDagitim", NullValueHandling = NullValueHandling.Ignore)]
        public bool GonderimYontemiDagitim { get; set; }
        [JsonProperty(PropertyName = "GonderimYontemiKargo", NullValueHandling = NullValueHandling.Ignore)]
        public bool GonderimYontemiKargo { get; set; }
        /// <summary>
        /// EnErkenGonderimTarihiGunFarki is int? and EnErkenGonderimTarihi is plain text; this
        /// class does not derive one from the other.
        /// </summary>
        [JsonProperty(PropertyName = "EnErkenGonderimTarihiGunFarki", NullValueHandling = NullValueHandling.Ignore)]
        public int? EnErkenGonderimTarihiGunFarki { get; set; }
        [JsonProperty(PropertyName = "EnErkenGonderimTarihi", NullValueHandling = NullValueHandling.Ignore)]
        public string EnErkenGonderimTarihi { get; set; }
        /// <summary>
        /// KategoriID is int?, so unlike ID a missing value stays null rather than 0.
        /// </summary>
        [JsonProperty(PropertyName = "KategoriID", NullValueHandling = NullValueHandling.Ignore)]
        public int? KategoriID { get; set; }
        [JsonProperty(PropertyName = "SatisaAcik", NullValueHandling = NullValueHandling.Ignore)]
        public bool SatisaAcik { get; set; }
        /// <summary>
        /// Unlike the three lists above, this one holds CoreObjectImageServiceResponse elements.
        /// </summary>
        [JsonProperty(PropertyName = "UrunFotografSliderListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<CoreObjectImageServiceResponse> UrunFotografSliderListe { get; set; }
        /// <summary>
        /// Both counts are plain int, so a null or absent value reads 0; Ignore drops only nulls,
        /// so 0 is still written on serialization.
        /// </summary>
        [JsonProperty(PropertyName = "UrunReceteOpsiyonelUrunSayisi", NullValueHandling = NullValueHandling.Ignore)]
        public int UrunReceteOpsiyonelUrunSayisi { get; set; }
        [JsonProperty(PropertyName = "UrunReceteSecenekliUrunSayisi", NullValueHandling = NullValueHandling.Ignore)]
        public int UrunReceteSecenekliUrunSayisi { get; set; }

    }

}
