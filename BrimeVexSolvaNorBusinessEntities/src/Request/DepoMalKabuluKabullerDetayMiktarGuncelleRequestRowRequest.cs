/*
 * One row holding a string ID and a Miktar value kept as text.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoMalKabuluKabullerDetayMiktarGuncelleRequestRowRequest
    {
        public string ID { get; set; }
        public string Miktar { get; set; }
    }
}
