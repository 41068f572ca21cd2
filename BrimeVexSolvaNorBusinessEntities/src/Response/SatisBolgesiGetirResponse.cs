/*
 * Sales region record giving the region's ID and name and a warehouse ID.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SatisBolgesiGetirResponse
    {
        public int BolgeID { get; set; }
        public string BolgeAdi { get; set; }
        public int DepoID { get; set; }
    }
}
