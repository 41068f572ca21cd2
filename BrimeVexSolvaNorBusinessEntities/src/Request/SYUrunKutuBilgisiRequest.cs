/*
 * Carries two int TedarikKaynagi fields and the UrunGrubuStr string, with no base class or logic.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SYUrunKutuBilgisiRequest
    {
        public int TedarikKaynagiSatinAlma { get; set; }
        public int TedarikKaynagiUretim { get; set; }
        public string UrunGrubuStr { get; set; }
    }
}
