/*
 * Holds a batch of rows, each pairing a string ID with a bool DurumSwitch. ItemList has no
 * initializer, so it is null until assigned.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SYGonderimTakvimiGridViewTopluGuncelleRequest
    {
        public List<SYGonderimTakvimiGridViewTopluGuncelleRowRequest> ItemList { get; set; }
    }

    public class SYGonderimTakvimiGridViewTopluGuncelleRowRequest
    {
        public string ID { get; set; }
        public bool DurumSwitch { get; set; }
    }
}
