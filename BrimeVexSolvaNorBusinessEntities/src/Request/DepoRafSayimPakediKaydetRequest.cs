/*
 * Wraps batch rows in ItemList, which is null until assigned.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoRafSayimPakediKaydetRequest
    {
        public List<DepoRafSayimPakediKaydetRowRequest> ItemList { get; set; }
    }
}
