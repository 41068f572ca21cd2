/*
 * One batch row of five strings: lot number, two dates, QR code and ID, all carried as unparsed
 * text.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatDetayPakediKaydetRowRequest
    {
        public string UrunLotNo { get; set; }
        public string SonKullanmaTarihi { get; set; }
        public string UretimTarihi { get; set; }
        public string UrunSeriNoQrCode { get; set; }
        public string ID { get; set; }
    }
}
