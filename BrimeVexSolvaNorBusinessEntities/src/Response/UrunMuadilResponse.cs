/*
 * Holds one row with nullable decimal amounts, several nullable IDs and three bools. UrunMuadili,
 * UrunReceteMuadili and UretimPlaniMuadili sit beside UrunMuadilID, UrunReceteMuadilID and
 * UretimPlaniMuadilID. Nothing here keeps each bool in step with its ID or stops more than one
 * bool from being true.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    // Tüm Muadil Alternatifleri Kapsar
    public class UrunMuadilResponse
    {
        public string MuadilUrun { get; set; }
        public string MuadilUrunKodu { get; set; }
        public string MuadilUrunAdi { get; set; }
        public string MuadilUrunTurAdi { get; set; }
        public string MuadilUrunBirimKodu { get; set; }

        public string MuadilUrunBirimAdi { get; set; }

        public string UretimPlaniKodu { get; set; }
        public string MuadilUrunTedarikTipi { get; set; }
        /// <summary>
        /// These amounts are nullable, so an unknown value is null rather than 0, and sums over
        /// them need null handling.
        /// </summary>
        public decimal? MuadilUrunStokMiktari { get; set; }
        public decimal? MuadilUrunGirisKontrolBekleyenMiktar { get; set; }
        public decimal? MuadilUrunGelecekMiktar { get; set; }
        public decimal? MuadilUrunTedarikBekleyenMiktar { get; set; }
        public string MuadillikKaynagi { get; set; }
        public string Aciklama { get; set; }

        /// <summary>
        /// MuadilUrunID is a plain int that reads as 0 when unset, while KaynakUrunID and the IDs
        /// after it are nullable.
        /// </summary>
        public int MuadilUrunID { get; set; }
        public string KaynakUrun { get; set; }
        public int? KaynakUrunID { get; set; }
        public int? UrunMuadilID { get; set; }
        public int? UrunReceteMuadilID { get; set; }
        public int? UrunPID { get; set; }
        public int? UrunID { get; set; }
        public int? UretimPlaniMuadilID { get; set; }
        public int? UretimPlanilID { get; set; }
        public string TipAdi { get; set; }
        public string TipKodu { get; set; }
        public string MuadilTipiAdi { get; set; }
        public string MuadilTipiKodu { get; set; }

        public bool UrunMuadili { get; set; }
        public bool UrunReceteMuadili { get; set; }
        public bool UretimPlaniMuadili { get; set; }
    }
}
