/*
 * One row of two strings; Miktar stays text, so any number parsing falls to its reader.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DemirbasBakimKullanilanMalzemeRowRequest
    {
        public string Miktar { get; set; }
        public string Urun { get; set; }
    }
}
