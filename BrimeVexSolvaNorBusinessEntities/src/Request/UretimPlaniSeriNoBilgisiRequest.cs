/*
 * Extends RequestEntityBase with a UretimPlaniID, two BaslangicSeriNo strings, and an int Miktar
 * that is 0 when unset.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class UretimPlaniSeriNoBilgisiRequest : RequestEntityBase
    {
        public string UretimPlaniID { get; set; }
        public string BaslangicSeriNo { get; set; }
        public string BaslangicSeriNo2 { get; set; }
        public int Miktar { get; set; }
    }
}
