/*
 * Wraps rows in ItemListe; each row nests its own list of cells.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class MalKabuluPlanlamaDetayPlanlaRequest
    {
        public List<MalKabuluPlanlamaDetayPlanlaRowRequest> ItemListe { get; set; }
    }
}
