/*
 * Wraps batch rows in ItemList, which is null unless a caller assigns it.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoMalKabuluDetayPakediKaydetRequest
    {
        public List<DepoMalKabuluDetayPakediKaydetRowRequest> ItemList { get; set; }
    }
}
