/*
 * Batches rows of an ID plus date, time and amount strings in ItemList.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request {
    public class MalKabuluListeGuncelleRequest {
        public List<MalKabuluListeGuncelleRowRequest> ItemList { get; set; }

        /// <summary>
        /// Starts ItemList empty so a fresh instance can take rows at once.
        /// </summary>
        public MalKabuluListeGuncelleRequest() {
            ItemList = new List<MalKabuluListeGuncelleRowRequest>();
        }
    }
}
