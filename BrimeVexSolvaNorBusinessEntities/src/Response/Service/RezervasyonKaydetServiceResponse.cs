/*
 * Returns a single int ID, which stays 0 when the JSON omits it.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class RezervasyonKaydetServiceResponse
    {
        public int ID { get; set; }
    }
}
