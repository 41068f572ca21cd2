/*
 * Names the Baglanti whose important days are listed; BaglantiGUID is the only field added to the
 * base fields.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class BaglantiOnemliGunListeServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
    }
}
