/*
 * Holds plan rows under ItemListe, each with an int ID, a GUID, and start and end times kept as
 * strings.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    [Serializable]
    public class SatisDagitimTakvimiPlanServiceResponse
    {
        public List<SatisDagitimTakvimiPlanRowServiceResponse> ItemListe { get; set; }
    }

    public class SatisDagitimTakvimiPlanRowServiceResponse
    {
        public int DagitimTakvimiPlanID { get; set; }
        public string DagitimTakvimiPlanGUID { get; set; }
        public string BaslangicZamani { get; set; }
        public string BitisZamani { get; set; }

        /// <summary>
        /// JsonIgnore keeps this DateTime out of JSON in both directions, so it stays
        /// default(DateTime) until code sets it. The same holds for BitisZamaniDT.
        /// </summary>
        [JsonIgnore]
        public DateTime BaslangicZamaniDT { get; set; }
        [JsonIgnore]
        public DateTime BitisZamaniDT { get; set; }
    }
}
