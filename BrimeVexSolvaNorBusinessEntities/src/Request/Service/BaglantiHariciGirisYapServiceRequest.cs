/*
 * Extends BaseServiceRequest with eight string fields, including both KullaniciID and UserID.
 * AccessTokenExpireDate is kept as text rather than a DateTime, so parsing it is left to the
 * consumer.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
   public class BaglantiHariciGirisYapServiceRequest: BaseServiceRequest
    {
        public string HariciKaynakKodu { get; set; }
        public string KullaniciID { get; set; }
        public string Adi { get; set; }
        public string EPosta { get; set; }
        public string UserID { get; set; }
        public string AccessToken { get; set; }
        public string AccessTokenExpireDate { get; set; }
        public string NonUserGUID { get; set; }

    }
}
