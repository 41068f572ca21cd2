/*
 * Asks for the discount codes of the Baglanti named by BaglantiGUID.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class IndirimKoduListeServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
    }
}
