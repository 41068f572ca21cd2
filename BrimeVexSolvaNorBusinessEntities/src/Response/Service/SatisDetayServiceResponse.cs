/*
 * Describes one Satis record as a flat Serializable class plus four nested row classes: SatisKalem
 * rows, which in turn hold SatisKalemUrunReceteSecim rows, and SatisSozlesme and SatisAsama rows.
 * No member carries a JsonProperty attribute, so Newtonsoft.Json maps each one by its own name.
 * Every amount arrives already computed, and nothing here derives or checks one. Value-type
 * members fall back to 0 or false when absent, while nullable members and all lists stay null.
 */
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    /// <summary>
    /// Serializable lets formatter-based serializers store the whole object, and the four row
    /// classes below carry the attribute too.
    /// </summary>
    [Serializable()]
    public class SatisDetayServiceResponse
    {
        public string SatisGUID { get; set; }
        /// <summary>
        /// EklenmeTarihi is a preformatted string, while SatisTarihi below is a nullable DateTime,
        /// so the two dates need different handling when read.
        /// </summary>
        public string EklenmeTarihi { get; set; }
        /// <summary>
        /// Is null when the JSON has no value, where a plain DateTime would become
        /// DateTime.MinValue instead.
        /// </summary>
        public DateTime? SatisTarihi { get; set; }
        public string SatisNo { get; set; }
        public string BaglantiAdi { get; set; }
        public string BaglantiEPosta { get; set; }
        public string BaglantiTelefon { get; set; }

        /// <summary>
        /// The TeslimatBaglantiLokasyon group is flattened into this class as a GUID, a name and
        /// IlgiliKisi strings.
        /// </summary>
        public string TeslimatBaglantiLokasyonGUID { get; set; }
        public string TeslimatBaglantiLokasyonAdi { get; set; }
        public string TeslimatBaglantiLokasyonIlgiliKisiAdSoyad { get; set; }
        public string TeslimatBaglantiLokasyonIlgiliKisiTelefon { get; set; }
        public string TeslimatBaglantiLokasyonIlgiliKisiAdres { get; set; }

        /// <summary>
        /// Il, Ilce and Mahalle each come as a nullable int ID, a GUID and a name, the same triple
        /// used by LokasyonDetayServiceResponse. A null ID means none was sent.
        /// </summary>
        public int? TeslimatBaglantiLokasyonIlgiliKisiIlID { get; set; }
        public string TeslimatBaglantiLokasyonIlgiliKisiIlGUID { get; set; }
        public string TeslimatBaglantiLokasyonIlgiliKisiIlAdi { get; set; }
        public int? TeslimatBaglantiLokasyonIlgiliKisiIlceID { get; set; }
        public string TeslimatBaglantiLokasyonIlgiliKisiIlceGUID { get; set; }
        public string TeslimatBaglantiLokasyonIlgiliKisiIlceAdi { get; set; }
        public int? TeslimatBaglantiLokasyonIlgiliKisiMahalleID { get; set; }
        public string TeslimatBaglantiLokasyonIlgiliKisiMahalleGUID { get; set; }
        public string TeslimatBaglantiLokasyonIlgiliKisiMahalleAdi { get; set; }

        /// <summary>
        /// BinaNo, IcKapiNo and KatNo are strings, so non-numeric values and leading zeros pass
        /// through unchanged.
        /// </summary>
        public string TeslimatBaglantiLokasyonIlgiliKisiBinaNo { get; set; }
        public string TeslimatBaglantiLokasyonIlgiliKisiIcKapiNo { get; set; }
        public string TeslimatBaglantiLokasyonIlgiliKisiKatNo { get; set; }

        /// <summary>
        /// Is a plain bool, so a missing value reads as false and cannot be told apart from an
        /// explicit false.
        /// </summary>
        public bool TeslimatBaglantiLokasyonKaydedildi { get; set; }
        /// <summary>
        /// The status arrives as a code string and a separate name string, and nothing here ties
        /// one to the other.
        /// </summary>
        public string ETicaretDurumKodu { get; set; }
        public string ETicaretDurumAdi { get; set; }
        /// <summary>
        /// Every amount is a decimal, which avoids binary floating-point rounding. Each
        /// non-nullable amount reads as 0 when missing, so 0 cannot be told apart from absent.
        /// </summary>
        public decimal Tutar { get; set; }
        public decimal TutarKDVli { get; set; }
        public decimal IndirimliTutar { get; set; }
        public decimal IndirimliTutarKDVli { get; set; }
        public decimal IndirimTutari { get; set; }
        public decimal IndirimYuzde { get; set; }
        /// <summary>
        /// IndirimVar is a separate field here, not computed from IndirimTutari or IndirimYuzde.
        /// </summary>
        public bool IndirimVar { get; set; }
        /// <summary>
        /// Three ParaBirimi strings sit side by side, and no mapping between them is defined here.
        /// </summary>
        public string ParaBirimi { get; set; }
        public string ParaBirimiKodu { get; set; }
        public string ParaBirimiKodu2 { get; set; }
        public string OdemeYontemiTipAdi { get; set; }
        /// <summary>
        /// Is a plain string, not parsed or validated as a URI.
        /// </summary>
        public string KargoGonderimiTakipLinki { get; set; }
        public string KargoGonderimiTakipNo { get; set; }
        public string SevkiyatEntegrasyonuKargoNakliyeFirmasiTipiAdi { get; set; }
        public string IndirimKoduKod { get; set; }
        public string IndirimKoduAdi { get; set; }
        public string IndirimKoduGUID { get; set; }
        public bool IndirimKoduUygulandi { get; set; }
        public bool SevkiyatPlanlandi { get; set; }
        /// <summary>
        /// Is a decimal separate from IndirimTutari, and nothing here sums or compares the two.
        /// </summary>
        public decimal IndirimKoduIndirimTutari { get; set; }

        public string GonderimNotuGonderen { get; set; }
        public string GonderimNotuBaslik { get; set; }
        public string GonderimNotuYazi { get; set; }
        /// <summary>
        /// Is a bool set beside the GonderimNotu strings, and this class does not clear or check
        /// those strings against it.
        /// </summary>
        public bool GonderimNotuEklenmeyecek { get; set; }

        /// <summary>
        /// The start and end of TeslimZamani are strings, so their order is not checked here.
        /// </summary>
        public string TeslimZamaniBaslangicTarihi { get; set; }
        public string TeslimZamaniBitisTarihi { get; set; }

        public string BolgeAdi { get; set; }

        public string SatisBolgesiGUID { get; set; }
        public string SatisBolgesiAdi { get; set; }

        public string SevkiyatGonderimYontemiKodu { get; set; }
        public string SevkiyatGonderimYontemiAdi { get; set; }

        /// <summary>
        /// EnErkenGonderimTarihi and PlanlananGonderimTarihi are strings, unlike
        /// GerceklesenTeslimTarihi below, which is a nullable DateTime.
        /// </summary>
        public string EnErkenGonderimTarihi { get; set; }
        public string PlanlananGonderimTarihi { get; set; }

        public bool TeslimAlanFarkliKisi { get; set; }
        /// <summary>
        /// Sits beside the TeslimAlanFarkliKisi flag, and nothing here requires this name when the
        /// flag is true.
        /// </summary>
        public string TeslimAlanKisiAdSoyad { get; set; }

        public DateTime? GerceklesenTeslimTarihi { get; set; }

        #region Fatura Bilgileri
        /// <summary>
        /// The BaglantiFaturaBilgisi group carries Il, Ilce and Mahalle by name only, with no IDs
        /// or GUIDs, unlike the TeslimatBaglantiLokasyon group above.
        /// </summary>
        public string BaglantiFaturaBilgisiFirmaUnvani { get; set; }
        public string BaglantiFaturaBilgisiAdSoyad { get; set; }
        public string BaglantiFaturaBilgisiAdi { get; set; }
        public string BaglantiFaturaBilgisiFaturaAdresi { get; set; }
        public string BaglantiFaturaBilgisiFaturaIlAdi { get; set; }
        public string BaglantiFaturaBilgisiFaturaIlceAdi { get; set; }
        public string BaglantiFaturaBilgisiFaturaMahalleAdi { get; set; }
        public string BaglantiFaturaBilgisiVergiDairesi { get; set; }
        public string BaglantiFaturaBilgisiVergiNo { get; set; }
        /// <summary>
        /// VergiNo and TCKN are strings, so leading zeros are kept. Neither is checked for length
        /// or format here.
        /// </summary>
        public string BaglantiFaturaBilgisiTCKN { get; set; }
        #endregion

        /// <summary>
        /// These lists have no initializer, so each is null when the JSON omits it and needs a null
        /// check before iteration.
        /// </summary>
        public List<SatisKalemListeRowServiceResponse> SatisKalemListe { get; set; }
        public List<SatisSozlesmeListeRowServiceResponse> SatisSozlesmeListe { get; set; }
        public List<SatisAsamaListeRowServiceResponse> SatisAsamaListe { get; set; }
    }

    /// <summary>
    /// Models one SatisKalem row whose prices and totals arrive as finished values. Nothing here
    /// multiplies Miktar by a unit price.
    /// </summary>
    [Serializable]
    public class SatisKalemListeRowServiceResponse
    {
        public string SatisKalemGUID { get; set; }
        public int UrunID { get; set; }
        public string UrunGUID { get; set; }
        public string UrunKodu { get; set; }
        public string UrunFirmaKodu { get; set; }
        public string UrunAdi { get; set; }
        public string UrunFriendlyURL { get; set; }

        /// <summary>
        /// The two photo and EkBilgi lists share DinamikAlanServiceResponse as their element type,
        /// while the slider list uses CoreObjectImageServiceResponse. Each list is null when
        /// absent.
        /// </summary>
        public List<DinamikAlanServiceResponse> UrunFotografListe { get; set; }
        public List<DinamikAlanServiceResponse> EkBilgiListe { get; set; }
        public List<CoreObjectImageServiceResponse> UrunFotografSliderListe { get; set; }

        /// <summary>
        /// Is a decimal, so fractional values are allowed.
        /// </summary>
        public decimal Miktar { get; set; }
        public string Aciklama { get; set; }

        public decimal ListeFiyati { get; set; }
        /// <summary>
        /// Whether KDVOrani holds a fraction or a percent is not fixed by this class.
        /// </summary>
        public decimal KDVOrani { get; set; }

        public bool IndirimVar { get; set; }
        public decimal IndirimYuzde { get; set; }

        public decimal BirimFiyat { get; set; }
        public decimal BirimFiyatKDVli { get; set; }
        public decimal IndirimliBirimFiyat { get; set; }
        public decimal IndirimliBirimFiyatKDVli { get; set; }

        /// <summary>
        /// Unlike the other unit prices, these two are nullable, so a missing value stays null
        /// rather than 0.
        /// </summary>
        public decimal? IndirimsizBirimFiyat { get; set; }
        public decimal? IndirimsizBirimFiyatKDVli { get; set; }

        public decimal NetBirimFiyat { get; set; }
        public decimal Tutar { get; set; }
        public decimal TutarKDVli { get; set; }
        public decimal IndirimliTutar { get; set; }
        public decimal IndirimliTutarKDVli { get; set; }

        public string ParaBirimi { get; set; }
        public string ParaBirimiKodu { get; set; }
        public string ParaBirimiKodu2 { get; set; }
        public string PlaceholderResim { get; set; }
        /// <summary>
        /// Is null when absent. Otherwise each element describes one SatisKalemUrunReceteSecim
        /// choice for this row.
        /// </summary>
        public List<SatisKalemUrunReceteSecimRowResponse> UrunReceteSecimListe { get; set; }
    }

    /// <summary>
    /// SozlesmeListeRowServiceResponse holds a similar set of strings under different JSON names,
    /// such as SozlesmeTipiAdi instead of TipAdi, so the two row types cannot read each other's
    /// JSON.
    /// </summary>
    [Serializable]
    public class SatisSozlesmeListeRowServiceResponse
    {
        public string SozlesmeAdi { get; set; }
        public string TipAdi { get; set; }
        public string TipKodu { get; set; }
        public string SatisSozlesmeYazi { get; set; }
    }

    /// <summary>
    /// Each row carries only one AsamaTipiKodu string.
    /// </summary>
    [Serializable]
    public class SatisAsamaListeRowServiceResponse
    {
        public string AsamaTipiKodu { get; set; }
    }

    /// <summary>
    /// Here the nullable members stay null when missing, so an unset option or extra charge can be
    /// told apart from false or 0. UrunID and UrunReceteID, by contrast, read as 0.
    /// </summary>
    [Serializable]
    public class SatisKalemUrunReceteSecimRowResponse
    {
        public int UrunID { get; set; }
        public int UrunReceteID { get; set; }
        public string UrunReceteUrunEklemeTipiKodu { get; set; }
        public bool? OpsiyonelUrunOlsun { get; set; }
        public int? SecenekUrunReceteID { get; set; }
        public string GorunurAdi { get; set; }
        public decimal? EkUcretTutari { get; set; }
        public decimal? EkUcretTutariKDV { get; set; }
        public decimal? EkUcretTutariKDVli { get; set; }
    }
}
