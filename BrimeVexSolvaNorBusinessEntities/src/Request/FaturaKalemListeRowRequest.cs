/*
 * One row of nine strings, from Urun and ID through BirimFiyat, KDV, KDVDahil and Tutar; every
 * amount stays text, so parsing and rounding fall to the reader.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class FaturaKalemListeRowRequest
    {
        public string Urun { get; set; }
        public string ID { get; set; }
        public string Miktar { get; set; }
        public string Aciklama { get; set; }
        public string Indirim { get; set; }
        public string BirimFiyat { get; set; }
        public string KDV { get; set; }
        public string KDVDahil { get; set; }
        public string Tutar { get; set; }
    }
}
