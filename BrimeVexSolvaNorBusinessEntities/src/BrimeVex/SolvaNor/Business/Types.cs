/*
 * Shared business constants: accounting integration targets, display text, codes and badge CSS
 * classes for location entry, exit and transfer, and stock movement row kinds with fixed values 0
 * to 3.
 */
namespace BrimeVex.SolvaNor.Business
{
    public class Types
    {
        public enum EnmMuhasebeEntegrasyonTipi
        {
            Logo,
            Netsis,
            Nebim,
            LilaSoft,
            UyumSoft
        }

        /// <summary>
        /// The three arrays and EnmSYKonumGirisCikisTipleri list entry, exit and transfer in the
        /// same order, so reordering one breaks any lookup that reads them by a shared index.
        /// </summary>
        public static string[] SYKonumGirisCikisTipleri = new[]
        {
            "Giriş",
            "Çıkış",
            "Transfer"
        };

        public static string[] SYKonumGirisCikisTipleriKod = new[]
        {
            "Giris",
            "Cikis",
            "Transfer"
        };

        public static string[] SYKonumGirisCikisTipleriCss = new[]
        {
            "badge badge-success",
            "badge badge-warning",
            "badge badge-info"
        };

        public enum EnmSYKonumGirisCikisTipleri
        {
            Giris, Cikis, Transfer
        }
        public enum EnmUrunStokHareketSatirKayitTipleri
        {
            UrunAdedi=0, UretimUrunSeriNo=1, UrunLabel=2, DepoStokUrunSeriNo=3
        }
    }
}
