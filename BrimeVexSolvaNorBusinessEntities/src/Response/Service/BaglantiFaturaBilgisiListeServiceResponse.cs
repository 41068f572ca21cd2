/*
 * Returns a count, a GUID string and a list of rows, each row a flat set of strings read and
 * written through Json.NET. ToplamKayitSayisi is a separate member from the list, and nothing here
 * ties it to FaturaAdresListe.Count, so the two can differ.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiFaturaBilgisiListeServiceResponse
    {
        public int ToplamKayitSayisi { get; set; }

        public string BaglantiGUID { get; set; }

        /// <summary>
        /// When FaturaAdresListe is null it is left out of the JSON, while an empty list is still
        /// written as [].
        /// </summary>
        [JsonProperty(PropertyName = "FaturaAdresListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<BaglantiFaturaAdresListeRowServiceResponse> FaturaAdresListe { get; set; }
    }

    /// <summary>
    /// In this row type, the properties from GUID through Aciklama map to fixed JSON keys and are
    /// omitted when null; the last two have no attribute.
    /// </summary>
    public class BaglantiFaturaAdresListeRowServiceResponse
    {
        // Fatura Adresi Bilgileri
        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }

        [JsonProperty(PropertyName = "Adi", NullValueHandling = NullValueHandling.Ignore)]
        public string Adi { get; set; }

        [JsonProperty(PropertyName = "TipKodu", NullValueHandling = NullValueHandling.Ignore)]
        public string TipKodu { get; set; }

        [JsonProperty(PropertyName = "TipAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string TipAdi { get; set; }

        [JsonProperty(PropertyName = "FirmaUnvani", NullValueHandling = NullValueHandling.Ignore)]
        public string FirmaUnvani { get; set; }

        [JsonProperty(PropertyName = "VergiDairesi", NullValueHandling = NullValueHandling.Ignore)]
        public string VergiDairesi { get; set; }

        [JsonProperty(PropertyName = "VergiNo", NullValueHandling = NullValueHandling.Ignore)]
        public string VergiNo { get; set; }

        [JsonProperty(PropertyName = "FaturaAdresi", NullValueHandling = NullValueHandling.Ignore)]
        public string FaturaAdresi { get; set; }

        [JsonProperty(PropertyName = "FaturaAdresiIlAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string FaturaAdresiIlAdi { get; set; }

        [JsonProperty(PropertyName = "FaturaAdresiIlceAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string FaturaAdresiIlceAdi { get; set; }

        [JsonProperty(PropertyName = "Aciklama", NullValueHandling = NullValueHandling.Ignore)]
        public string Aciklama { get; set; }

        // İrsaliye Bilgileri
        public string TeslimatIlgiliKisiAdSoyad { get; set; }
        /// <summary>
        /// With no JsonProperty attribute, this member and the one above get whatever key naming
        /// and null handling the serializer's settings apply.
        /// </summary>
        public string TeslimatIlgiliKisiTelefon { get; set; }
    }

}
