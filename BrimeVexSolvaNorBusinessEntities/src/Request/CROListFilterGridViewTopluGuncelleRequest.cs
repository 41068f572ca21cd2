/*
 * Wraps a batch of rows in ItemList; each row carries only a string ID.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class CROListFilterGridViewTopluGuncelleRequest
    {
        public List<CROListFilterGridViewTopluGuncelleRowRequest> ItemList { get; set; }
    }
}
