/*
 * One row holding a RowIndex, an integer Sec that defaults to 0, and its cells in CellList.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class GenericExcelYukleRowRequest
    {
        public int RowIndex { get; set; }
        public int Sec { get; set; }
        public List<GenericExcelYukleCellRequest> CellList { get; set; }
    }
}
