/*
 * Gathers values for one item in a single object: a quantity, nullable IDs, two ID lists, a parse
 * result, a nested SYUrunBilgisiResponse, and optional dates and codes. The static import brings
 * the nested types of Types into scope, which is how EnmUrunStokHareketSatirKayitTipleri resolves
 * without qualification below.
 */
using static BrimeVex.SolvaNor.Business.Types;
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class UrunTransferDTO
    {

        public int UrunID { get; set; }

        public decimal Miktar { get; set; }

        public bool AkistakiUrun { get; set; }

        public int? UretimUrunSeriNoID { get; set; }
        public int? DepoStokUrunSeriNoID { get; set; }


        public List<int> lstUretimUrunSeriNoID { get; set; }
        /// <summary>
        /// Unlike the List&lt;int&gt; above, this list may hold null entries; both lists stay null
        /// until assigned.
        /// </summary>
        public List<int?> lstDepoStokUrunSeriNoID { get; set; }


        public int? UrunLabelID { get; set; }

        public int? UrunLotID { get; set; }

        public BrimeVex.SolvaNor.BusinessEntities.OSCodeParser.OSCodeParseResult CodeParseResult { get; set; }

        /// <summary>
        /// Nullable enum, so "not set" is null rather than the enum's zero value.
        /// </summary>
        public EnmUrunStokHareketSatirKayitTipleri? StokHareketSatirKayitTipi { get; set; }

        public bool KutuBarkodu { get; set; }
        public decimal KutuIciMiktar { get; set; }
        public SYUrunBilgisiResponse UrunBilgisiResponse { get; set; }

        public DateTime? SonKullanmaTarihi { get; set; }
        public DateTime? UretimTarihi { get; set; }

        public String SeriNo { get; set; }

        public String LotNo { get; set; }

        public int? IlgiliSevkiyatKalemID { get; set; }
        public int? IlgiliMalKabuluKalemID { get; set; }
        public int? ParentUrunLabelKalemID { get; set; }
        public int EkBilgiSayisi { get; set; }
    }

    
}
