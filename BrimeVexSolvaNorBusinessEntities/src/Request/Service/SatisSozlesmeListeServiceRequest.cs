/*
 * Asks for the contract list of one sale, named by SatisGUID.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisSozlesmeListeServiceRequest : BaseServiceRequest
    {
        public string SatisGUID { get; set; }
    }
}
