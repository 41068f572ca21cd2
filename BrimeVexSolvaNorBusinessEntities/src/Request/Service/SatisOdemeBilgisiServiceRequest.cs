/*
 * Carries payment details: method code and GUID, card data, a token, success and error URLs and a
 * 3D Secure flag. The expiry month and year are strings, so leading zeros such as 05 survive.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisOdemeBilgisiServiceRequest : BaseServiceRequest
    {
        public string OdemeYontemiTipKodu { get; set; }
        public string OdemeYontemiGUID { get; set; }
        public string KrediKartiNo { get; set; }
        public string KrediKartiSahibiAdSoyad { get; set; }
        public string KrediKartiSKTAy { get; set; }
        public string KrediKartiSKTYil { get; set; }
        public string KrediKartiCVC { get; set; }
        public string Token { get; set; }
        public string SuccessUrl { get; set; }
        public string ErrorUrl { get; set; }
        public bool OdemeYontemi3DSecure { get; set; }
    }

    /// <summary>
    /// Adds no fields, so a HavaleEFT request carries only the base fields.
    /// </summary>
    public class SatisOdemeYontemiHavaleEFTServiceRequest : BaseServiceRequest
    {         
    }
}
