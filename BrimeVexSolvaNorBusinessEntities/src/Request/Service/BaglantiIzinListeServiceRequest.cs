/*
 * Extends BaseServiceRequest with BaglantiGUID and an int WebSiteID that reads 0 when unset.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
   public class BaglantiIzinListeServiceRequest: BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public int WebSiteID { get; set; }

    }
}
