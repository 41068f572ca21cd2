/*
 * Batches rows in RowListe, each row a single SevkiyatID string.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatPlanlaRequest
    {
        public List<DepoSevkiyatPlanlaRowRequest> RowListe { get; set; }

        /// <summary>
        /// Starts RowListe empty so callers can add rows right away.
        /// </summary>
        public DepoSevkiyatPlanlaRequest()
        {
            RowListe = new List<DepoSevkiyatPlanlaRowRequest>();
        }
    }
}
