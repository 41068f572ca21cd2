/*
 * Batches rows that pair a SevkiyatID string with an integer DagitimAracID in RowListe.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatPlanlamaAracSoforGuncelleRequest
    {
        public List<DepoSevkiyatPlanlamaAracSoforGuncelleRowRequest> RowListe { get; set; }

        /// <summary>
        /// Starts RowListe empty, so a fresh instance needs no null check before adding rows.
        /// </summary>
        public DepoSevkiyatPlanlamaAracSoforGuncelleRequest()
        {
            RowListe = new List<DepoSevkiyatPlanlamaAracSoforGuncelleRowRequest>();
        }
    }
}
