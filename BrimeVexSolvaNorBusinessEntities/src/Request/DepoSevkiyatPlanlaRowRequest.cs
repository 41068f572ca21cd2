/*
 * One row holding only a SevkiyatID string.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatPlanlaRowRequest
    {
        public string SevkiyatID { get; set; }
    }
}
