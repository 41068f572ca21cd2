/*
 * Holds a batch of rows, each pairing a string ID with a bool DurumSwitch. ItemList has no
 * initializer, so it stays null until assigned.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SYKargoTakvimiGridViewTopluGuncelleRequest
    {
        public List<SYKargoTakvimiGridViewTopluGuncelleRowRequest> ItemList { get; set; }
    }

    public class SYKargoTakvimiGridViewTopluGuncelleRowRequest
    {
        public string ID { get; set; }
        public bool DurumSwitch { get; set; }
    }
}
