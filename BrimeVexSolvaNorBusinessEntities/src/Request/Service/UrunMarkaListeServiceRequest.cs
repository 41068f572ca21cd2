/*
 * Request type for the UrunMarkaListe call that adds nothing to BaseServiceRequest.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class UrunMarkaListeServiceRequest : BaseServiceRequest
    {



    }
}
