/*
 * Batches rows of ID and Miktar strings in RowListe.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoMalKabuluKabullerDetayMiktarGuncelleRequest
    {
        public List<DepoMalKabuluKabullerDetayMiktarGuncelleRequestRowRequest> RowListe { get; set; }

        /// <summary>
        /// Starts RowListe empty, so a new instance can take rows without a null check.
        /// </summary>
        public DepoMalKabuluKabullerDetayMiktarGuncelleRequest()
        {
            RowListe = new List<DepoMalKabuluKabullerDetayMiktarGuncelleRequestRowRequest>();
        }
    }
}
