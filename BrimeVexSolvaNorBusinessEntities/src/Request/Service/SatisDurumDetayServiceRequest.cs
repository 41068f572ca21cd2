/*
 * Looks up a sale's status by its SatisNo, paired with the Baglanti's e-mail address.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisDurumDetayServiceRequest : BaseServiceRequest
    {
        public string SatisNo { get; set; }
        public string BaglantiEPosta { get; set; }
    }
}
