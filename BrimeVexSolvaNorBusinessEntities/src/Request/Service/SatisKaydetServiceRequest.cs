/*
 * Carries what a sale save may need: references to the Baglanti and its location and invoice
 * details, a discount code, gift note fields, payment data and the line list. Nested requests sit
 * beside bool flags with matching names, such as BaglantiKaydet beside BaglantiKaydetServiceReq.
 * Every flag starts false, so a caller must set each flag it needs.
 */
using Newtonsoft.Json;
using BrimeVex.SolvaNor.BusinessEntities.Response;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisKaydetServiceRequest : BaseServiceRequest
    {
        public string SatisGUID { get; set; }
        public string BaglantiGUID { get; set; }
        public string BaglantiLokasyonGUID { get; set; }
        public string BaglantiFaturaBilgisiGUID { get; set; }
        public string IndirimKodu { get; set; }
        public string IndirimKoduGUID { get; set; }
        public string GonderimNotuBaslik { get; set; }
        public string GonderimNotuYazi { get; set; }
        public string GonderimNotuGonderen { get; set; }

        public bool GonderimNotuEklenmeyecek { get; set; }

        public BaglantiKaydetServiceRequest BaglantiKaydetServiceReq { get; set; }
        /// <summary>
        /// BaglantiLokasyonKaydetServiceRequest and SatisOdemeBilgisiServiceRequest both derive
        /// from BaseServiceRequest, so each nested copy carries its own site, IP and MacID fields.
        /// </summary>
        public BaglantiLokasyonKaydetServiceRequest BaglantiLokasyonKaydetServiceReq { get; set; }
        public BaglantiFaturaBilgisiKaydetServiceRequest BaglantiFaturaBilgisiKaydetServiceReq { get; set; }
        public SatisOdemeBilgisiServiceRequest SatisOdemeBilgisiServiceReq { get; set; }
        /// <summary>
        /// Holds a 3D payment form response as string key/value pairs.
        /// </summary>
        public Dictionary<string, string> SatisOdemeForm3DResponse { get; set; }
        public List<SatisKalemResponse> SatisKalemListeReq { get; set; }

        public bool SatisGUIDIleGetir { get; set; } = false;
        public bool BaglantiKaydet { get; set; } = false;
        public bool BaglantiLokasyonKaydet { get; set; } = false;
        public bool BaglantiFaturaBilgisiKaydet { get; set; } = false;
        public bool IndirimKoduUygula { get; set; } = false;
        public bool IndirimKoduIptal { get; set; } = false;
        public bool GonderimNotuKaydet { get; set; } = false;
        public bool CaprazSatisKaydet { get; set; } = false;
        public bool SatisTamamla { get; set; } = false;
        public bool SatisTamamla3D { get; set; } = false;
        public string DurumTipi { get; set; }
        /// <summary>
        /// DurumTipi and PlanlananGonderimTarihi are both strings, so this class enforces no format
        /// on them.
        /// </summary>
        public string PlanlananGonderimTarihi { get; set; }
        public bool KendimeGonderiyorum { get; set; } = false;
    }
}
