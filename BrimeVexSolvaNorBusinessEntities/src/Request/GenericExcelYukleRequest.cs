/*
 * Groups rows in RowList with two string-to-string dictionaries, FormDict and
 * FormDictKayitGuncelleme; all three are null until assigned.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class GenericExcelYukleRequest
    {
        public List<GenericExcelYukleRowRequest> RowList { get; set; }
        public Dictionary<string,string> FormDict { get; set; }
        public Dictionary<string,string> FormDictKayitGuncelleme { get; set; }
    }
}
