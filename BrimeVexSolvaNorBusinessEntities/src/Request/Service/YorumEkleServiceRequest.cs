/*
 * Request carrying a Comment for the object named by ObjectGUID and ObjectTypeCode, together with
 * a BaglantiGUID.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class YorumEkleServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string Comment { get; set; }
        public string ObjectGUID { get; set; }
        public string ObjectTypeCode { get; set; }
    }
}
