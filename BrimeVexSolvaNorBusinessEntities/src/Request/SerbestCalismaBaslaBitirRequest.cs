/*
 * Extends RequestEntityBase with two string IDs, UretimUrunOperasyonIslemID and
 * UretimUrunSeriNoOperasyonID, and no other members.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SerbestCalismaBaslaBitirRequest : RequestEntityBase
    {
        public string UretimUrunOperasyonIslemID { get; set; }
        public string UretimUrunSeriNoOperasyonID { get; set; }
    }
}
