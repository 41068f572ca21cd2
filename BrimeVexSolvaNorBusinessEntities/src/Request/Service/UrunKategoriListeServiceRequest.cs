/*
 * PID is nullable, so a request with no PID differs from one with PID 0.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class UrunKategoriListeServiceRequest : BaseServiceRequest
    {
        public int? PID { get; set; }
    }
}
