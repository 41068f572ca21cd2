/*
 * Sales line data: the list class pairs lines with a list summary, and each SatisKalemResponse
 * carries product, rental, pricing, discount, currency, production planning and serial number
 * details for one line. A line can hold its product serial numbers and its recipe selections as
 * nested lists, each selection naming the recipe, how its product is added, an optional choice
 * recipe, an extra charge with VAT, and a quantity. The same row type serves as input in the
 * invoicing request.
 */
using System;
using System.Collections.Generic;
using CYSANOR.UICorePortable.UIObjectModelEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SatisKalemListeResponse
    {
        public List<SatisKalemResponse> SatisKalemListe { get; set; }
        public ListSummaryResponse ListSummary { get; set; }
    }

    public class SatisKalemResponse
    {
        /// <summary>
        /// ID, GUID and UrunAramaID are strings and SatisID and UrunID are ints, while SatisKalemID
        /// is nullable, so a line may carry no line ID at all.
        /// </summary>
        public string ID { get; set; }
        public string GUID { get; set; }
        public int SatisID { get; set; }
        public int? SatisKalemID { get; set; }
        public string UrunAramaID { get; set; }
        public string SatisSekliKodu { get; set; }
        public string SatisSekliAdi { get; set; }
        public int UrunID { get; set; }
        public int? KiralamaAyariID { get; set; }
        public int? KiralamaPaketi { get; set; }
        public string PeriyodAdi { get; set; }
        public string UrunKodu { get; set; }
        public string UrunAdi { get; set; }
        public string UrunBarkod { get; set; }
        public string TurAdi { get; set; }
        public string Miktar { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// Quantities, prices, discounts and totals are all strings here, including the offset of
        /// quantity already shipped out.
        /// </summary>
        public string SevkiyatCikisYapilmisMiktarOffset { get; set; }
        public string ListeFiyati { get; set; }
        public string KDVOrani { get; set; }
        public string Indirim { get; set; }
        public string IndirimYuzdesi { get; set; }
        public string IndirimliBirimFiyat { get; set; }
        public string NetBirimFiyat { get; set; }
        public string NetTutar { get; set; }
        public string NetTutarKDVli { get; set; }
        public string MuhasebeProgramiRefNo { get; set; }
        public int UretimVar { get; set; }
        public int UretimPlaniOlusturEnabled { get; set; }
        public string StokMiktari { get; set; }
        public int UretimPlanlansin { get; set; }
        public string PlanlananMiktar { get; set; }
        public string UretimPlaniBaslangicSeriNo { get; set; }
        public string UretimPlaniBitisSeriNo { get; set; }
        public int UrunSeriNoVar { get; set; }
        public int ParaBirimiID { get; set; }
        public string ParaBirimiAdi { get; set; }
        public string ParaBirimiKodu { get; set; }
        public string ParaBirimiKodu2 { get; set; }
        public string Secenek1 { get; set; }

        /// <summary>
        /// MiktarCarpani and TeslimTarihi are plain value types, so they default to 0 and
        /// DateTime.MinValue when not set, unlike the nullable IDs above.
        /// </summary>
        public int MiktarCarpani { get; set; }
        public DateTime TeslimTarihi { get; set; }
        public bool CaprazSatis { get; set; }
        public bool SadeceIscilikFiyati { get; set; }
        public bool UrunSatisFiyati { get; set; }
        /// <summary>
        /// No constructor creates these two lists, so they are null until assigned.
        /// </summary>
        public List<SatisKalemUrunSeriNoResponse> UrunSeriNoListe { get; set; }
        public List<SatisKalemUrunReceteSecimResponse> SatisKalemUrunReceteSecimListe { get; set; }
    }

    public class SatisKalemUrunSeriNoResponse
    {
        public string ID { get; set; }
        public string SeriNo { get; set; }
    }

    public class SatisKalemUrunReceteSecimResponse
    {
        public string ID { get; set; }
        public int SatisID { get; set; }
        public int SatisKalemID { get; set; }
        public int UrunID { get; set; }
        public int UrunReceteID { get; set; }
        public int UrunReceteUrunEklemeTipiID { get; set; }
        /// <summary>
        /// Only the optional flag, the choice recipe and the extra charge's VAT type are nullable;
        /// the other IDs are plain ints and default to 0.
        /// </summary>
        public Boolean? OpsiyonelUrunOlsun { get; set; }
        public int? SecenekUrunReceteID { get; set; }
        public string EkUcretTutari { get; set; }
        public int? EkUcretTutariKDVTipID { get; set; }
        public string EkUcretTutariKDV { get; set; }
        public string EkUcretTutariKDVli { get; set; }
        public string Miktar { get; set; }
    }
}
