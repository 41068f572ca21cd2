/*
 * One batch row of strings: QR code, lot number, two dates, GuncelMiktar and ID; nothing here
 * parses them, so empty or malformed text passes through unchanged.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoRafSayimPakediKaydetRowRequest
    {
        public string UrunSeriNoQrCode { get; set; }
        public string UrunLotNo { get; set; }
        public string SonKullanmaTarihi { get; set; }
        public string UretimTarihi { get; set; }
        public string GuncelMiktar { get; set; }
        public string ID { get; set; }
    }
}
