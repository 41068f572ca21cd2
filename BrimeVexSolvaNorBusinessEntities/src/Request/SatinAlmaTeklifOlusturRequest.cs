/*
 * Carries the header strings TedarikciID, TeklifTarihi, ParaBirimiKodu, DovizKuruTarihi and
 * DovizKuruTutari, plus two lists typed with the same row class. With no constructor, RowListe and
 * ItemList stay null until assigned or filled by a deserializer.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SatinAlmaTeklifOlusturRequest
    {
        public List<SatinAlmaTeklifOlusturRowRequest> RowListe { get; set; }
        /// <summary>
        /// Shares its element type with RowListe. The two lists are independent properties and can
        /// hold different rows.
        /// </summary>
        public List<SatinAlmaTeklifOlusturRowRequest> ItemList { get; set; }
        public string TedarikciID { get; set; }
        public string TeklifTarihi { get; set; }
        public string ParaBirimiKodu { get; set; }
        public string DovizKuruTarihi { get; set; }
        public string DovizKuruTutari { get; set; }
    }

    /// <summary>
    /// Every field here is a string, amounts and dates included. A value such as BirimFiyat passes
    /// through exactly as sent, and any numeric or date parsing happens outside this class.
    /// </summary>
    public class SatinAlmaTeklifOlusturRowRequest
    {
        public string Miktar { get; set; }
        public string Birim { get; set; }
        public string MinMiktar { get; set; }
        public string TedarikSuresi { get; set; }
        public string TedarikSuresiTipi { get; set; }
        public string BirimFiyat { get; set; }
        public string BirimFiyatKDVli { get; set; }
        public string Tutar { get; set; }
        public string TutarKDVli { get; set; }
        public string ParaBirimi { get; set; }
        public string GecerlilikTarihi { get; set; }
        public string UrunTedarikciID { get; set; }
        public string SatinAlmaTeklifKalemID { get; set; }
        public string SatinAlmaTeklifID { get; set; }
        public string UrunID { get; set; }
        public string ID { get; set; }
        public string Urun { get; set; }

    }
}
