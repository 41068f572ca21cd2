/*
 * Carries one string, UretimUrunOperasyonIslemIDEnc, and nothing else.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class UretimIsIstasyonuHazirlikBaslaRequest
    {
        public string UretimUrunOperasyonIslemIDEnc { get; set; }
    }
}
