/*
 * Asks for a distribution plan for a sales region, channel, product and date. It carries the
 * region both as an int ID and as a GUID, and the date as a string.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisDagitimTakvimiPlanServiceRequest : BaseServiceRequest
    {
        public int SatisBolgesiID { get; set; }
        public string SatisBolgesiGUID { get; set; }
        public string SatisKanali { get; set; }
        public string UrunGUID { get; set; }
        public string Tarih { get; set; }
    }
}
