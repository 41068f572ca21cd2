/*
 * Nests three levels: the request holds rows keyed by SatinAlmaSiparisKalemID, and each row holds
 * cells that pair a SatinAlmaTalepID with an AlokasyonMiktari string. Neither list has an
 * initializer, so both are null until assigned.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SatinAlmaSiparisKalemSatinAlmaTalepKalemIliskiGuncelleRequest
    {
        public List<SatinAlmaSiparisKalemSatinAlmaTalepKalemIliskiGuncelleRowRequest> ItemList { get; set; }

    }

    public class SatinAlmaSiparisKalemSatinAlmaTalepKalemIliskiGuncelleRowRequest
    {
        public string SatinAlmaSiparisKalemID { get; set; }
        public List<SatinAlmaSiparisKalemSatinAlmaTalepKalemIliskiGuncelleCellRequest> CellList { get; set; }
    }

    public class SatinAlmaSiparisKalemSatinAlmaTalepKalemIliskiGuncelleCellRequest
    {
        public string SatinAlmaTalepID { get; set; }
        public string AlokasyonMiktari { get; set; }
    }
}
