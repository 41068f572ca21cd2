/*
 * Request type that adds no members to BaseServiceRequest.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class YonlendirmeListeServiceRequest : BaseServiceRequest
    {

    }
}
