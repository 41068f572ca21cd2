/*
 * One row of two strings, Miktar and Urun, both left unparsed.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepolarArasiTransferOlusturRowRequest
    {
        public string Miktar { get; set; }
        public string Urun { get; set; }
    }
}
