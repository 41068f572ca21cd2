/*
 * Wraps FaturaKalemListeRowRequest rows in ItemList, which is null until assigned.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class FaturaKalemListeRequest
    {
        public List<FaturaKalemListeRowRequest> ItemList { get; set; }
    }
}
