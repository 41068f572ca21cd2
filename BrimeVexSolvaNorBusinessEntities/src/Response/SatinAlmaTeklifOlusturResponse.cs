/*
 * Rendering response for creating a purchase quotation, returning its ID with the line details:
 * creation type, product, quantity and minimum, supply time and its type, unit price and total
 * with and without VAT, currency and validity date. All amounts and the date are strings.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SatinAlmaTeklifOlusturResponse : UIRenderingResponse
    {
        public string SatinAlmaTeklifID { get; set; }
        public string ID { get; set; }
        public int OlusturmaTipi { get; set; }
        public int UrunID { get; set; }
        public string Miktar { get; set; }
        public string MinMiktar { get; set; }
        public string TedarikSuresi { get; set; }
        public string TedarikSuresiTipi { get; set; }
        public string BirimFiyat { get; set; }
        public string BirimFiyatKDVli { get; set; }
        public string Tutar { get; set; }
        public string TutarKDVli { get; set; }
        public string ParaBirimi { get; set; }
        public string GecerlilikTarihi { get; set; }
    }

}
