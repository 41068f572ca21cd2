/*
 * Wraps batch rows in ItemList, each row a pair of Urun and ID strings.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoMalKabuluDetayTopluOkutmaKalemListeRequest
    {
        public List<DepoMalKabuluDetayTopluOkutmaKalemListeRequestRowRequest> ItemList { get; set; }
    }
}
