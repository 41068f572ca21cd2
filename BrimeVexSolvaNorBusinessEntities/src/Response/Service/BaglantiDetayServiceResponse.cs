/*
 * Plain service result with no attributes, so its JSON key names and null handling follow the
 * serializer's default settings.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiDetayServiceResponse
    {
        public string AdSoyad { get; set; }
        public string EPosta { get; set; }
        public string Telefon { get; set; }

        public int ID { get; set; }
        public string GUID { get; set; }
    }

}
