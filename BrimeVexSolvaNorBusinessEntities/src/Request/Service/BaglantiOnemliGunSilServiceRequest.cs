/*
 * Identifies one important-day record by GUID, together with the Baglanti it belongs to, for
 * deletion.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class BaglantiOnemliGunSilServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string GUID { get; set; }
    }
}
