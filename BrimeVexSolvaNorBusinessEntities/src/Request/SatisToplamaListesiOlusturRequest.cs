/*
 * Wraps a list of rows, each holding one SatisID string. The constructor starts RowListe empty, so
 * a new request has a usable list rather than null.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SatisToplamaListesiOlusturRequest
    {
        public List<SatisToplamaListesiOlusturRowRequest> RowListe { get; set; }

        public SatisToplamaListesiOlusturRequest()
        {
            RowListe = new List<SatisToplamaListesiOlusturRowRequest>();
        }
    }

    public class SatisToplamaListesiOlusturRowRequest
    {
        public string SatisID { get; set; }
    }
}
