/*
 * One batch row holding only a string ID, which is null when absent.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class CROListFilterGridViewTopluGuncelleRowRequest
    {
        public string ID { get; set; }
    }
}
