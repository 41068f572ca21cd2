/*
 * Combines an int TedarikciID, an optional UretimPlaniID and UretimID, a SatinAlmaTalebiID string,
 * and rows of UrunID, Miktar and SeciliTedarikciID. The constructor starts RowListe empty.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SatinAlmaSiparisOlusturRequest
    {
        public int TedarikciID { get; set; }
        public int? UretimPlaniID { get; set; }
        public int? UretimID { get; set; }
        public string SatinAlmaTalebiID { get; set; }

        public List<SatinAlmaSiparisOlusturRowRequest> RowListe { get; set; }

        public SatinAlmaSiparisOlusturRequest()
        {
            RowListe = new List<SatinAlmaSiparisOlusturRowRequest>();
        }
    }

    public class SatinAlmaSiparisOlusturRowRequest
    {
        public string UrunID { get; set; }
        public string Miktar { get; set; }
        /// <summary>
        /// This per-row string is separate from the request-level int TedarikciID, so each row can
        /// carry its own value.
        /// </summary>
        public string SeciliTedarikciID { get; set; }
    }
}
