/*
 * Request based on RequestEntityBase that adds one integer DagitimAraciID, defaulting to 0.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DagitimSoforBilgisiRequest : RequestEntityBase
    {
        public int DagitimAraciID { get; set; }
    }
}
