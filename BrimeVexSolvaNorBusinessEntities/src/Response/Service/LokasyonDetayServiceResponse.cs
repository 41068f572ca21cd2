/*
 * Holds a flat detail record in which Mahalle, Ilce and Il each appear as a nullable int ID, a
 * GUID string and a name string. Bolge name and GUID strings and two bool flags follow, and
 * nothing here checks that the levels agree.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class LokasyonDetayServiceResponse
    {
        public string GUID { get; set; }
        public string Adi { get; set; }
        /// <summary>
        /// Is nullable, so a missing ID deserializes as null rather than 0. The same holds for
        /// IlceID and IlID.
        /// </summary>
        public int? MahalleID { get; set; }
        public string MahalleGUID { get; set; }
        public string MahalleAdi { get; set; }
        public int? IlceID { get; set; }
        public string IlceGUID { get; set; }
        public string IlceAdi { get; set; }
        public int? IlID { get; set; }
        public string IlGUID { get; set; }
        public string IlAdi { get; set; }
        public string BolgeAdi { get; set; }
        public string BolgeGUID { get; set; }
        public bool BolgeBelirlendi { get; set; }
        /// <summary>
        /// Is a string rather than a bool or a number, so its set of values is not constrained
        /// here.
        /// </summary>
        public string BolgeBelirlemeSeviye { get; set; }
        public bool SevkiyatKuraliTanimli { get; set; }
    }
}
