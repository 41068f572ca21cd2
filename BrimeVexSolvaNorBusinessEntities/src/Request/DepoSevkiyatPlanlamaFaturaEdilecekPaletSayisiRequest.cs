/*
 * Batches rows of an ID string, an optional flag and an integer count in RowListe.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatPlanlamaFaturaEdilecekPaletSayisiRequest
    {
        public List<DepoSevkiyatPlanlamaFaturaEdilecekPaletSayisiRowRequest> RowListe { get; set; }

        /// <summary>
        /// Starts RowListe as an empty list, so a new instance can accept rows without first
        /// allocating one.
        /// </summary>
        public DepoSevkiyatPlanlamaFaturaEdilecekPaletSayisiRequest()
        {
            RowListe = new List<DepoSevkiyatPlanlamaFaturaEdilecekPaletSayisiRowRequest>();
        }
    }
}
