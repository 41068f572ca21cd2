/*
 * Wraps a batch of row updates in ItemList, which stays null unless assigned.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class CROGridViewTopluGuncelleRequest
    {
        public List<CROGridViewTopluGuncelleRowRequest> ItemList { get; set; }
    }
}
