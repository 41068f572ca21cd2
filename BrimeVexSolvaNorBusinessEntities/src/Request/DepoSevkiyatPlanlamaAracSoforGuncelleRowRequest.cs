/*
 * One row of SevkiyatID text and a DagitimAracID that is 0 when unset.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatPlanlamaAracSoforGuncelleRowRequest
    {
        public string SevkiyatID { get; set; }
        public int DagitimAracID { get; set; }
    }
}
