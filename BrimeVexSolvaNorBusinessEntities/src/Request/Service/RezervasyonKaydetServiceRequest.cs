/*
 * Books a reservation at a sales location. The date travels as a string, and KisiSayisi is
 * nullable, so a missing head count is distinct from 0.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class RezervasyonKaydetServiceRequest : BaseServiceRequest
    {
        public int SatisLokasyonID { get; set; }
        public string RezervasyonTarihi { get; set; }
        public string EPosta { get; set; }
        public string Telefon { get; set; }
        public int? KisiSayisi { get; set; }
    }
}
