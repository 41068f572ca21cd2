/*
 * Carries a coupon code and a coupon GUID for a Baglanti, used for adding or updating a coupon.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class KuponEkleGuncelleServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string KuponGUID { get; set; }
        public string KuponKodu { get; set; }
    }
}
