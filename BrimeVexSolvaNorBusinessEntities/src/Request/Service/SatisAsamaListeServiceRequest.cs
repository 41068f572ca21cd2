/*
 * Asks for the stage list of one sale, named by SatisGUID.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisAsamaListeServiceRequest : BaseServiceRequest
    {
        public string SatisGUID { get; set; }
    }
}
