/*
 * Links int UretimAkisiOperasyonUrunID and UrunID values to rows of UrunReceteID and
 * OperasyonMiktar strings. The constructor creates RowListe empty, so rows can be added straight
 * away.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class UrunUretimAkisiOperasyonDetayKaydetRequest
    {
        public int UretimAkisiOperasyonUrunID { get; set; }
        public int UrunID { get; set; }
        public List<UrunUretimAkisiOperasyonDetayKaydetRowRequest> RowListe { get; set; }

        public UrunUretimAkisiOperasyonDetayKaydetRequest()
        {
            RowListe = new List<UrunUretimAkisiOperasyonDetayKaydetRowRequest>();
        }
    }

    public class UrunUretimAkisiOperasyonDetayKaydetRowRequest
    {
        public string UrunReceteID { get; set; }
        public string OperasyonMiktar { get; set; }
    }
}
