/*
 * Holds rows of ID and Miktar strings. ItemList has no initializer, so it is null until assigned
 * or deserialized.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class UretimPlanlamaIhtiyacListesiMuadilGuncelleRequest
    {
        public List<UretimPlanlamaIhtiyacListesiMuadilGuncelleRowRequest> ItemList { get; set; }
    }

    public class UretimPlanlamaIhtiyacListesiMuadilGuncelleRowRequest
    {
        public string ID { get; set; }
        public string Miktar { get; set; }
    }
}
