/*
 * Carries FriendlyURL_TR and a GUID for fetching one blog entry.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class BlogDetayServiceRequest : BaseServiceRequest
    {
        public string FriendlyURL_TR { get; set; }
        public string GUID { get; set; }
    }
}
