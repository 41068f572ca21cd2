/*
 * Adds nothing to the base class, so an IlListe request sends only site, IP and MacID.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class IlListeServiceRequest : BaseServiceRequest
    {
    }
}
