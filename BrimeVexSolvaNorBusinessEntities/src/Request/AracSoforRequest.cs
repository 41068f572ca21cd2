using CYSANOR.PortableCore.ResponseEntities;
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request {
    /// <summary>
    /// Inherits from RequestEntityBase in CYSANOR.PortableCore. Both IDs default to 0 if not set.
    /// </summary>
    public class AracSoforRequest : RequestEntityBase {
        public int AracID { get; set; }
        public int SoforID { get; set; }
    }
}
