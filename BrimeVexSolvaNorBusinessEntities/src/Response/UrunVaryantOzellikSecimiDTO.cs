/*
 * Pairs a UrunVaryantID with a list of DynamicFieldID and ValueInt pairs; the list stays null
 * until assigned, and both ints default to 0.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class UrunVaryantOzellikSecimiDTO
    {
        public int UrunVaryantID { get; set; }
        public List<UrunVaryantOzellikSecimiDynamicFieldDTO> OzellikListe { get; set; }
    }

    public class UrunVaryantOzellikSecimiDynamicFieldDTO
    {

        public int DynamicFieldID { get; set; }
        public int ValueInt { get; set; }
    }
}
