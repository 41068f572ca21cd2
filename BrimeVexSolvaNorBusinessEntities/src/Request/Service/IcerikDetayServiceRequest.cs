/*
 * Fetches a content page by its FriendlyURL_TR string alone.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class IcerikDetayServiceRequest : BaseServiceRequest
    {
        public string FriendlyURL_TR { get; set; }
    }
}
