/*
 * Ties a list of line edits to one SatinAlmaTeklifID, and the constructor starts RowListe empty.
 * Each row carries SatinAlmaTeklifKalemID plus Fiyat, Miktar and GecerlilikTarihi as strings, so
 * parsing them falls to the consumer.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SatinAlmaTeklifKalemKaydetRequest
    {
        public string SatinAlmaTeklifID { get; set; }
        public List<SatinAlmaTeklifKalemKaydetRowRequest> RowListe { get; set; }

        public SatinAlmaTeklifKalemKaydetRequest()
        {
            RowListe = new List<SatinAlmaTeklifKalemKaydetRowRequest>();
        }
    }

    public class SatinAlmaTeklifKalemKaydetRowRequest
    {
        public string SatinAlmaTeklifKalemID { get; set; }
        public string Fiyat { get; set; }
        public string Miktar { get; set; }
        public string GecerlilikTarihi { get; set; }
    }
}
