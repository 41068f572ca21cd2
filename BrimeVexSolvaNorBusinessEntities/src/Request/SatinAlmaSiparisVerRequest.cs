/*
 * Lists SatinAlmaSiparisKalemID strings under one int TedarikciID and an optional DepoID that is
 * null when not given. The constructor creates RowListe empty.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SatinAlmaSiparisVerRequest
    {
        public List<SatinAlmaSiparisVerRowRequest> RowListe { get; set; }
        public int TedarikciID { get; set; }
        public int? DepoID { get; set; }
        public SatinAlmaSiparisVerRequest()
        {
            RowListe = new List<SatinAlmaSiparisVerRowRequest>();
        }
    }

    public class SatinAlmaSiparisVerRowRequest
    {
        public string SatinAlmaSiparisKalemID { get; set; }
    }
}
