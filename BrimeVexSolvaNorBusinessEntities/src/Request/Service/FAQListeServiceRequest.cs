/*
 * Asks for FAQ entries, with BaglantiGUID as the only added field.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class FAQListeServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
    }
}
