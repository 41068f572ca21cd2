/*
 * One row of three strings, Urun, ID and Miktar, all left unparsed.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class MalKabuluKalemListeRowRequest
    {
        public string Urun { get; set; }
        public string ID { get; set; }
        public string Miktar { get; set; }
    }
}
