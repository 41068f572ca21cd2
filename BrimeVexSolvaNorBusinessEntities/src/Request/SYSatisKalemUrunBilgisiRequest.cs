/*
 * Extends RequestEntityBase with product lookup fields. The nullable ints let a caller leave
 * SatisLokasyonID, UrunKiralamaAyariID and BaglantiID unset, while the two bools act as
 * independent flags that read false unless set.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SYSatisKalemUrunBilgisiRequest:RequestEntityBase
    {
        public string UrunAramaID { get; set; }
        public int UrunID { get; set; }
        public string UrunSatisSekliTipKodu { get; set; }
        public int? SatisLokasyonID { get; set; }

        public int? UrunKiralamaAyariID { get; set; }
        public int? BaglantiID { get; set; }
        public bool SadeceIscilikFiyati { get; set; }
        public bool UrunSatisFiyati { get; set; }

    }
}
