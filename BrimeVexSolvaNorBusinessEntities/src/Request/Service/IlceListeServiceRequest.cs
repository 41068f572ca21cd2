/*
 * IlID is a non-nullable int, so an unset value reaches the service as 0.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class IlceListeServiceRequest : BaseServiceRequest
    {
        public int IlID { get; set; }
    }
}
