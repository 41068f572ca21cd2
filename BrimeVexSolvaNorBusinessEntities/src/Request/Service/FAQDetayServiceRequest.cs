/*
 * Identifies one FAQ entry by its GUID for a detail lookup.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class FAQDetayServiceRequest : BaseServiceRequest
    {
        public string GUID { get; set; }
    }
}
