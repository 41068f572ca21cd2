/*
 * Batches rows of SevkiyatID, ToplayiciUserID and DagitimPeronID in RowListe.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatPlanlamaToplamaGuncelleRequest
    {
        public List<DepoSevkiyatPlanlamaToplamaGuncelleRowRequest> RowListe { get; set; }

        /// <summary>
        /// Starts RowListe empty so rows can be added to a new instance at once.
        /// </summary>
        public DepoSevkiyatPlanlamaToplamaGuncelleRequest()
        {
            RowListe = new List<DepoSevkiyatPlanlamaToplamaGuncelleRowRequest>();
        }
    }
}
