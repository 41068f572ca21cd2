/*
 * One row of UrunID text plus CellListe, a list of DepoID and Miktar cells.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class MalKabuluPlanlamaDetayPlanlaRowRequest
    {
        public string UrunID { get; set; }
        public List<MalKabuluPlanlamaDetayPlanlaCellRequest> CellListe { get; set; }
    }
}
