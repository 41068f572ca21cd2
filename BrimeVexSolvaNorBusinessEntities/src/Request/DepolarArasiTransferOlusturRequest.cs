/*
 * Wraps rows of Miktar and Urun strings in ItemList, which is null until set.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepolarArasiTransferOlusturRequest
    {
        public List<DepolarArasiTransferOlusturRowRequest> ItemList { get; set; }
    }
}
