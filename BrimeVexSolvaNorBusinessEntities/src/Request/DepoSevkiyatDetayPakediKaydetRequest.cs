/*
 * Wraps batch rows in ItemList; no constructor fills it, so it starts null.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatDetayPakediKaydetRequest
    {
        public List<DepoSevkiyatDetayPakediKaydetRowRequest> ItemList { get; set; }
    }
}
