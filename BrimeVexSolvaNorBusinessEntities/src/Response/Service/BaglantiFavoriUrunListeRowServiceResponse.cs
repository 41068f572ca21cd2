/*
 * Carries one favourites row as JSON: identifiers, code and name, plain and VAT-inclusive prices,
 * optional discount figures, a currency, a nested price list, a friendly URL and two lists of
 * dynamic fields. Every property is marked to be left out of the JSON when null. That setting only
 * acts on the strings, lists and nullable decimals, because the plain decimal and bool members can
 * never be null and are always written.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    [Serializable]
    public class BaglantiFavoriUrunListeRowServiceResponse {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UrunGUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Kodu { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UrunFirmaKodu { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Adi { get; set; }
        /// <summary>
        /// This is non-nullable, so it is written as 0 when no price was set rather than being left
        /// out.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal SatisFiyati { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal SatisFiyatiKDVli { get; set; }
        /// <summary>
        /// The three discount values are nullable and drop out of the JSON when unset. The
        /// IndirimliSatisFiyatiVar flag is always present and false by default, and nothing here
        /// keeps the flag and the values in step.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IndirimliSatisFiyatiYuzde { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IndirimliSatisFiyati { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IndirimliSatisFiyatiKDVli { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool IndirimliSatisFiyatiVar { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ParaBirimi { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<UrunSatisFiyatiServiceResponse> SatisFiyatiListe { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FriendlyURL { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DinamikAlanServiceResponse> EkBilgiListe { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DinamikAlanServiceResponse> FotografListe { get; set; }
    }
}
