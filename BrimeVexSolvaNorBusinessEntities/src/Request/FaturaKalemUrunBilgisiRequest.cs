/*
 * Request based on RequestEntityBase with three string IDs and a decimal Miktar, the class's only
 * numeric field, which defaults to 0.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class FaturaKalemUrunBilgisiRequest : RequestEntityBase
    {
        public string UrunAramaID { get; set; }
        public string UrunID { get; set; }
        public string ID { get; set; }
        public decimal Miktar { get; set; }
    }
}
