/*
 * Extends BaseServiceRequest with BaglantiGUID and GUID strings, neither carrying serialization
 * attributes.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
   public class BaglantiFaturaBilgisiDetayServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string GUID { get; set; }
    }
}
