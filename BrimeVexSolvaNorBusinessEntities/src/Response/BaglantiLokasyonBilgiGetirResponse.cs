/*
 * Plain holder for a connection location's province, district, neighbourhood and address text, the
 * delivery contact's name and phone, and prebuilt HTML content.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class BaglantiLokasyonBilgiGetirResponse
    {
        public string IlAdi { get; set; }
        public string IlceAdi { get; set; }
        public string MahalleAdi { get; set; }
        public string Adres { get; set; }
        public string TeslimatIlgiliKisiAdSoyad { get; set; }
        public string TeslimatIlgiliKisiTelefon { get; set; }
        public string ContentHTML { get; set; }
    }
}
