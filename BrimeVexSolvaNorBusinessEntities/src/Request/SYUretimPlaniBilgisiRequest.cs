/*
 * Extends RequestEntityBase with a UretimPlaniID and a Miktar, both passed as strings.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SYUretimPlaniBilgisiRequest:RequestEntityBase
    {
        public string UretimPlaniID { get; set; }
        public string Miktar { get; set; }
    }
}
