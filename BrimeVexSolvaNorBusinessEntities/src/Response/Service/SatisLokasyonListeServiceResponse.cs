/*
 * Holds ToplamKayitSayisi beside rows under the JSON key SatisLokasyonListe, which is omitted on
 * write when it is null. Each row has an int ID, a name, an address and two nullable flags.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class SatisLokasyonListeServiceResponse
    {
        public int ToplamKayitSayisi { get; set; }

        [JsonProperty(PropertyName = "SatisLokasyonListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<SatisLokasyonListeRowServiceResponse> SatisLokasyonListe { get; set; }
    }

    public class SatisLokasyonListeRowServiceResponse
    {
        public int ID { get; set; }
        public string Adi { get; set; }
        /// <summary>
        /// Restoran and Rezervasyon are nullable bools, so each has three states: true, false, or
        /// null when the JSON carries no value.
        /// </summary>
        public bool? Restoran { get; set; }
        public bool? Rezervasyon { get; set; }
        public string Adres { get; set; }
    }
}
