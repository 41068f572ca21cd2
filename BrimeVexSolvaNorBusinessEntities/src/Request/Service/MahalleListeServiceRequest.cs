/*
 * IlceID is non-nullable, so an unset value goes out as 0.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class MahalleListeServiceRequest : BaseServiceRequest
    {
        public int IlceID { get; set; }
    }
}
