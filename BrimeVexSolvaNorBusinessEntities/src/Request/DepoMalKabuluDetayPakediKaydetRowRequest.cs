/*
 * One batch row of six strings: label text, QR code, lot number, two dates and an ID; the dates
 * stay unparsed text.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoMalKabuluDetayPakediKaydetRowRequest
    {
        public string LabelKodTxt { get; set; }
        public string UrunSeriNoQrCode { get; set; }
        public string UrunLotNo { get; set; }
        public string SonKullanmaTarihi { get; set; }
        public string UretimTarihi { get; set; }
        public string ID { get; set; }
    }
}
