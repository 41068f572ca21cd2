/*
 * One row of SevkiyatID as text plus two integer IDs that read 0 when unset.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatPlanlamaToplamaGuncelleRowRequest
    {
        public string SevkiyatID { get; set; }
        public int ToplayiciUserID { get; set; }
        public int DagitimPeronID { get; set; }
    }
}
