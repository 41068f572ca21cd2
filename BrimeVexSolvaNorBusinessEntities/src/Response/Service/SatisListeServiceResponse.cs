/*
 * Pairs an int count, ToplamKayitSayisi, with rows under the JSON key SatisListe, which is left
 * out on write when it is null. The rows share several member names with
 * SatisDetayServiceResponse, but the amounts here are strings rather than decimals.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class SatisListeServiceResponse
    {
        public int ToplamKayitSayisi { get; set; }

        [JsonProperty(PropertyName = "SatisListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<SatisListeRowServiceResponse> SatisListe { get; set; }
    }

    public class SatisListeRowServiceResponse
    {
        public string SatisGUID { get; set; }
        public string EklenmeTarihi { get; set; }
        /// <summary>
        /// As in SatisDetayServiceResponse, SatisTarihi is a nullable DateTime while EklenmeTarihi
        /// is a string.
        /// </summary>
        public DateTime? SatisTarihi { get; set; }
        public string SatisNo { get; set; }
        public string Musteri { get; set; }
        public string ETicaretDurumKodu { get; set; }
        public string ETicaretDurum { get; set; }
        /// <summary>
        /// Tutar and the other amount members are strings, so they keep whatever formatting the
        /// sender applied. They must be parsed before any arithmetic, unlike the decimal amounts in
        /// SatisDetayServiceResponse.
        /// </summary>
        public string Tutar { get; set; }
        public string TutarKDVli { get; set; }
        public string IndirimliTutar { get; set; }
        public string IndirimliTutarKDVli { get; set; }
        public string ParaBirimi { get; set; }
        public string KargoTakipFirmaAdi { get; set; }
        public string KargoTakipFirmaKodu { get; set; }
        public string KargoTakipKodu { get; set; }
        public string SevkiyatGonderimYontemiKodu { get; set; }
    }
}
