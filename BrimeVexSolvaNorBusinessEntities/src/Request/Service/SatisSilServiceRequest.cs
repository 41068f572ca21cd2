/*
 * Names only the Baglanti whose sale is removed.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisSilServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
    }
}
