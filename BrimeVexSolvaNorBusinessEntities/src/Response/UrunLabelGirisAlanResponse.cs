/*
 * Carries five bools that all default to false, so every one stays false until a caller sets it.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class UrunLabelGirisAlanResponse
    {
        public bool MSLSeviyesiSor { get; set; }
        public bool SonKullanmaTarihiSor { get; set; }
        public bool UretimTarihiSor { get; set; }
        public bool SatinAlmaTarihiSor { get; set; }
        public bool TedarikciIDSor { get; set; }
    }
}
