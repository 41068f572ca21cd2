/*
 * One cell holding DepoID and Miktar, both as strings.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class MalKabuluPlanlamaDetayPlanlaCellRequest
    {
        public string DepoID { get; set; }
        public string Miktar { get; set; }
    }
}
