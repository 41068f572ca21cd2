/*
 * Declares a response type with no members, so Newtonsoft.Json writes it as an empty JSON object.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class KuponEkleGuncelleServiceResponse
    {
    }
}
