/*
 * Request body for updating currencies, carrying one row per currency ID; the constructor starts
 * RowListe as an empty list so callers can add rows without a null check.
 */
using System.Collections.Generic;

namespace OneScreenV3WMS.SolvaNor.BusinessEntities.Request
{
    public class CoreTypeYonetimiParaBirimiGuncelleRequest
    {
        public List<CoreTypeYonetimiParaBirimiGuncelleRequestRowRequest> RowListe { get; set; }
        public CoreTypeYonetimiParaBirimiGuncelleRequest()
        {
            RowListe = new List<CoreTypeYonetimiParaBirimiGuncelleRequestRowRequest>();
        }
    }

    public class CoreTypeYonetimiParaBirimiGuncelleRequestRowRequest
    {
        public int ParaBirimiID { get; set; }
    }
}
