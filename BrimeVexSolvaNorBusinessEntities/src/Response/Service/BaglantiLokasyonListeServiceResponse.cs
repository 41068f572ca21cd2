/*
 * Lists address rows under a BaglantiGUID, together with a total record count. Each row repeats
 * the string fields of the detail type but has no numeric region IDs, so clients get only names
 * and GUIDs.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiLokasyonListeServiceResponse
    {
        /// <summary>
        /// Always written, as 0 when unset. Nothing here ties it to the number of rows in
        /// AdresListe.
        /// </summary>
        public int ToplamKayitSayisi { get; set; }
        public string BaglantiGUID { get; set; }
        /// <summary>
        /// A null list removes the key from the JSON entirely, while an empty list is still written
        /// as [].
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<BaglantiLokasyonListeRowServiceResponse> AdresListe { get; set; }
    }
    public class BaglantiLokasyonListeRowServiceResponse {
        /// <summary>
        /// Name, GUID and the two contact fields carry no attribute, so they are written as null
        /// when unset, unlike the address fields below.
        /// </summary>
        public string Adi { get; set; }
        public string GUID { get; set; }
        public string TeslimatIlgiliKisiAdSoyad { get; set; }
        public string TeslimatIlgiliKisiTelefon { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Adres { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IlGUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IlAdi { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IlceGUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IlceAdi { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MahalleGUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MahalleAdi { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BinaNo { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IcKapiNo { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string KatNo { get; set; }
    }
}
