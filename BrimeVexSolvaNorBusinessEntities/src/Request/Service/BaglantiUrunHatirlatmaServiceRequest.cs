/*
 * Links a Baglanti, an e-mail address and a product GUID for a product reminder request.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class BaglantiUrunHatirlatmaServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string EPosta { get; set; }
        public string UrunGUID { get; set; }
    }
}
