/*
 * Request based on RequestEntityBase that adds one integer KategoriID, which is 0 when not set.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class KategoriIliskiliUrunGrubuBilgisiRequest : RequestEntityBase
    {
        public int KategoriID { get; set; }
    }
}
