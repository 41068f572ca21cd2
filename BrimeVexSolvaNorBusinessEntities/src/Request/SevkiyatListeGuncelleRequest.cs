/*
 * Holds rows of ID, PaketlenecekMiktar and BolunecekMiktar, all strings. It is the only ItemList
 * holder among these requests whose constructor creates the list, so it starts empty rather than
 * null.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SevkiyatListeGuncelleRequest
    {
        public List<SevkiyatListeGuncelleRowRequest> ItemList { get; set; }

        public SevkiyatListeGuncelleRequest()
        {
            ItemList = new List<SevkiyatListeGuncelleRowRequest>();
        }
    }

    public class SevkiyatListeGuncelleRowRequest
    {
        public string ID { get; set; }
        public string PaketlenecekMiktar { get; set; }
        public string BolunecekMiktar { get; set; }
    }
}
