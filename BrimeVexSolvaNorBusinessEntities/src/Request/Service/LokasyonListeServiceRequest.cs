/*
 * Requests the location list using a single Kod string.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class LokasyonListeServiceRequest : BaseServiceRequest
    {
        public string Kod { get; set; }
    }
}
