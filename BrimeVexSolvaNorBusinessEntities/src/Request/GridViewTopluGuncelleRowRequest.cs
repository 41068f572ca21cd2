/*
 * One row pairing a string ID with Aciklama text.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class GridViewTopluGuncelleRowRequest
    {
        public string ID { get; set; }
        public string Aciklama { get; set; }
    }
}
