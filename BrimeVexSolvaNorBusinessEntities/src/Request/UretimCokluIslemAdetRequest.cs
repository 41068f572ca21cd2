/*
 * Extends RequestEntityBase with UretimUrunOperasyonIslemID, BaslangicSeriNo and BitisSeriNo
 * strings, and a nullable Adet that stays null when no count is sent.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class UretimCokluIslemAdetRequest : RequestEntityBase
    {
        public string UretimUrunOperasyonIslemID { get; set; }
        public string BaslangicSeriNo { get; set; }
        public string BitisSeriNo { get; set; }
        public int? Adet { get; set; }

    }
}
