/*
 * Plain record holding a site ID, a permission type ID, an IP address, an active flag and
 * BaglantiID, all written as given.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiIzinKaydetServiceResponse
    {
        public int WebSiteID { get; set; }
        public int IzinTipiID { get; set; }
        public string IPAdresi { get; set; }
        public bool DurumAktif { get; set; }
        public int BaglantiID { get; set; }
    }
}
