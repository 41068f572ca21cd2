/*
 * One row whose date and time arrive as separate strings, so combining and parsing them is left to
 * the reader.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request {
    public class MalKabuluListeGuncelleRowRequest {
        public string ID { get; set; }
        public string BeklenenMalKabulTarihiTxt { get; set; }
        public string BeklenenMalKabulSaatiTxt { get; set; }
        public string KabulEdilecekMiktar { get; set; }
    }
}
