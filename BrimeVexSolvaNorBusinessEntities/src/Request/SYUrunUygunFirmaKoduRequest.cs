/*
 * Extends RequestEntityBase with six int TedarikKaynagi fields and a UrunGrubuStr string. As plain
 * ints, the TedarikKaynagi fields are 0 unless set, so a zero cannot be told apart from a value
 * that was never sent.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SYUrunUygunFirmaKoduRequest : RequestEntityBase
    {
        public int TedarikKaynagiSatinAlma { get; set; }
        public int TedarikKaynagiUretim { get; set; }
        public int TedarikKaynagiHizmetAlimi { get; set; }
        public int TedarikKaynagiKiralama { get; set; }
        public int TedarikKaynagiAbonelik { get; set; }
        public int TedarikKaynagiHizmetSunma { get; set; }
        public string UrunGrubuStr { get; set; }
    }
}
