/*
 * Extends BaseServiceRequest with BaglantiGUID and GUID, which Json.NET omits when null, followed
 * by plain string fields and three nullable int IDs for the invoice address.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
   public class BaglantiFaturaBilgisiKaydetServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "BaglantiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }

        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }

        /// <summary>
        /// No property from here down carries JsonProperty, so how nulls are handled depends on the
        /// serializer's own settings.
        /// </summary>
        public string Adi { get; set; }

        public string TipKodu { get; set; }

        public string FirmaUnvani { get; set; }

        public string VergiDairesi { get; set; }

        public string VergiNo { get; set; }


        public string AdSoyad { get; set; }

        public string TCKN { get; set; }


        public string FaturaAdresi { get; set; }

        /// <summary>
        /// These three IDs are nullable ints, so an unset value stays null instead of becoming 0.
        /// </summary>
        public int? FaturaAdresiIlID { get; set; }

        public int? FaturaAdresiIlceID { get; set; }

        public int? FaturaAdresiMahalleID { get; set; }
    }
}
