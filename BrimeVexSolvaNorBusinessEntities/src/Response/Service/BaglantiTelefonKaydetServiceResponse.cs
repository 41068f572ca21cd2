/*
 * Has no members, so its JSON form is always an empty object.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiTelefonKaydetServiceResponse
    {
    }
}
