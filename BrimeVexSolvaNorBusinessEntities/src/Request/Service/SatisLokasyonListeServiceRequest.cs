/*
 * Filters sales locations by the Restoran and Rezervasyon flags, both false when unset.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisLokasyonListeServiceRequest : BaseServiceRequest
    {
        public bool Restoran { get; set; }
        public bool Rezervasyon { get; set; }
    }
}
