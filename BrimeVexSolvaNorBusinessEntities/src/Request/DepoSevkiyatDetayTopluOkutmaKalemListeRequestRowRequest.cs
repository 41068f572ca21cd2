/*
 * One row pairing Urun text with a string ID.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatDetayTopluOkutmaKalemListeRequestRowRequest
    {
        public string Urun { get; set; }
        public string ID { get; set; }
    }
}
