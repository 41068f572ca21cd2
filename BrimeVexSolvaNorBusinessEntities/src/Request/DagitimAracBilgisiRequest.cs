/*
 * Request based on RequestEntityBase that adds one integer DagiticiID, defaulting to 0.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DagitimAracBilgisiRequest : RequestEntityBase
    {
        public int DagiticiID { get; set; }
    }
}
