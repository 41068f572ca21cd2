/*
 * Holds rows of UrunID, Miktar and UrunTedarikciID strings under one TedarikciID string. The
 * constructor starts RowListe empty, unlike SatinAlmaTeklifOlusturRequest, whose lists stay null.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SatinAlmaTeklifKalemOlusturRequest
    {
        public List<SatinAlmaTeklifKalemOlusturRowRequest> RowListe { get; set; }
        public string TedarikciID { get; set; }

        public SatinAlmaTeklifKalemOlusturRequest()
        {
            RowListe = new List<SatinAlmaTeklifKalemOlusturRowRequest>();
        }
    }

    public class SatinAlmaTeklifKalemOlusturRowRequest
    {
        public string UrunID { get; set; }
        public string Miktar { get; set; }
        public string UrunTedarikciID { get; set; }
    }
}
