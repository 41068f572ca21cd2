/*
 * Wraps batch rows of Urun and ID strings in ItemList, which is null until set.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatDetayTopluOkutmaKalemListeRequest
    {
        public List<DepoSevkiyatDetayTopluOkutmaKalemListeRequestRowRequest> ItemList { get; set; }
    }
}
