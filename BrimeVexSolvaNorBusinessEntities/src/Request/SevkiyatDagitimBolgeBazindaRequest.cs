/*
 * Carries an AracTipiID string and RowListe, a list of ints that is null until assigned.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SevkiyatDagitimBolgeBazindaRequest
    {
        public string AracTipiID { get; set; }
        public List<int> RowListe { get; set; }
    }
}
