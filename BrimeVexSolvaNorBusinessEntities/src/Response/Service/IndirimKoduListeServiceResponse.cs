/*
 * Pairs an int count, ToplamKayitSayisi, with rows under the JSON key IndirimKoduListe, and that
 * list is dropped on write when it is null. Each row is a set of flat strings plus one Kullanildi
 * flag.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class IndirimKoduListeServiceResponse
    {
        /// <summary>
        /// Has no attribute, so it is serialized under its own name, and as a plain int it reads as
        /// 0 when the JSON omits it.
        /// </summary>
        public int ToplamKayitSayisi { get; set; }

        [JsonProperty(PropertyName = "IndirimKoduListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<IndirimKoduListeRowServiceResponse> IndirimKoduListe { get; set; }
    }

    public class IndirimKoduListeRowServiceResponse
    {
        public string GUID { get; set; }
        public string Kodu { get; set; }
        public string Adi { get; set; }
        public string KisaAciklama { get; set; }
        /// <summary>
        /// Both date members of the row are strings, so this class leaves any parsing or format to
        /// the caller.
        /// </summary>
        public string GecerlilikTarihi { get; set; }
        public string DurumAdi { get; set; }
        public string DurumKodu { get; set; }
        public bool Kullanildi { get; set; }
        public string EklenmeTarihi { get; set; }
    }
}
