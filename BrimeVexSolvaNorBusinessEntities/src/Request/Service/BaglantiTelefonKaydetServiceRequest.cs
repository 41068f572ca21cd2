/*
 * Pairs a Baglanti GUID with a phone number to store, both as plain strings.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class BaglantiTelefonKaydetServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string Telefon { get; set; }
    }
}
