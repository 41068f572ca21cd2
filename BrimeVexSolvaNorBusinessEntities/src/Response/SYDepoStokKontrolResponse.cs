/*
 * Carries one decimal that is always set and two nullable decimals that may come back as null.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SYDepoStokKontrolResponse
    {
        public decimal StokMiktari { get; set; }
        public decimal? GercekStokMiktari { get; set; }
        public decimal? UretilebilirStokMiktari { get; set; }
    }
}
