/*
 * Currency rate record whose code, amount and date are all kept as strings.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class DovizKurBilgisiResponse
    {
        public string DovizKodu { get; set; }
        public string KurTutari { get; set; }
        public string KurTarihi { get; set; }
    }
}
