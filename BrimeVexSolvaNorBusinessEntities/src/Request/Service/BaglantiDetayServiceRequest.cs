/*
 * Extends BaseServiceRequest with a single BaglantiGUID string and no other members.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
   public class BaglantiDetayServiceRequest: BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
    }
}
