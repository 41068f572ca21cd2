/*
 * One row of nine strings; TeslimTarihi and TeslimSaati are separate, and BirimFiyat and
 * BirimFiyatKDVli both arrive as text, so any check between them falls to the reader.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class SatinAlmaSiparisKalemListeRowRequest
    {
        public string Urun { get; set; }
        public string ID { get; set; }
        public string Miktar { get; set; }
        public string TeslimTarihi { get; set; }
        public string TeslimSaati { get; set; }
        public string BirimFiyat { get; set; }
        public string BirimFiyatKDVli { get; set; }
        public string ManuelDurumID { get; set; }
        public string Aciklama { get; set; }
    }
}
