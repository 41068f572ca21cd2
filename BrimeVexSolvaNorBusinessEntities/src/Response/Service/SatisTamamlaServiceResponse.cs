/*
 * Returns one SatisGUID string, which is null when the JSON omits it.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class SatisTamamlaServiceResponse
    {
        public string SatisGUID { get; set; }
    }
}
