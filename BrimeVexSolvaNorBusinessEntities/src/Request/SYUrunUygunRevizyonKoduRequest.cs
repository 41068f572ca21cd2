/*
 * Extends RequestEntityBase with the same six TedarikKaynagi ints as SYUrunUygunFirmaKoduRequest,
 * plus TedarikKaynagiSecimiBos, a UrunID string and two group strings, one suffixed Excel. Each
 * int reads 0 when unset.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
  public class SYUrunUygunRevizyonKoduRequest : RequestEntityBase
    {
        public int TedarikKaynagiSatinAlma { get; set; }
        public int TedarikKaynagiUretim { get; set; }
        public int TedarikKaynagiHizmetAlimi { get; set; }
        public int TedarikKaynagiKiralama { get; set; }
        public int TedarikKaynagiAbonelik { get; set; }
        public int TedarikKaynagiHizmetSunma { get; set; }
        public int TedarikKaynagiSecimiBos { get; set; }
        public string UrunID { get; set; }
        public string UrunGrubuStr { get; set; }
        public string UrunGrubuStrExcel { get; set; }
    }
}
