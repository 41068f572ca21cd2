/*
 * Holds rows that pair a UrunID and a Miktar, both strings, with no other request-level fields.
 * The constructor creates RowListe empty, so callers can append rows immediately.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SatinAlmaTedarikBekleyenTeklifOlusturRequest
    {
        public List<SatinAlmaTedarikBekleyenTeklifOlusturRowRequest> RowListe { get; set; }

        public SatinAlmaTedarikBekleyenTeklifOlusturRequest()
        {
            RowListe = new List<SatinAlmaTedarikBekleyenTeklifOlusturRowRequest>();
        }
    }

    public class SatinAlmaTedarikBekleyenTeklifOlusturRowRequest
    {
        public string UrunID { get; set; }
        public string Miktar { get; set; }
    }
}
