/*
 * Extends RequestEntityBase with an int UrunID, a string UrunAramaID and an optional KonumID that
 * is null when not given.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SYUrunBilgisiRequest: RequestEntityBase
    {
        public int UrunID { get; set; }
        public string UrunAramaID { get; set; }
        public int? KonumID { get; set; }
    }
}
