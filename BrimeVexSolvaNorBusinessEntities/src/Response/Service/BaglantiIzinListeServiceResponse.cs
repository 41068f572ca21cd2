/*
 * Wraps a list of permission rows, and the list is dropped from the JSON when null. Each row gives
 * a site ID, a permission code and name, an IP address, an active flag and a deactivation date.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiIzinListeServiceResponse
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<BaglantiIzinListeRowServiceResponse> BaglantiIzinListe { get; set; }
    }

    public class BaglantiIzinListeRowServiceResponse
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int WebSiteID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IzinKodu { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IzinAdi { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IPAdresi { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool DurumAktif { get; set; }
        /// <summary>
        /// WebSiteID, DurumAktif and this date are value types, so the ignore-null setting never
        /// removes them. An unset date is written as DateTime.MinValue.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime DurumPasiflestirmeTarihi { get; set; }
    }
}
