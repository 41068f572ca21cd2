/*
 * Request type that extends BaseServiceRequest with Arama text, Kategori, Marka, Renk and
 * FiyatAralik filters, sales channel and loading flags, dynamic-field filters and Skip/Take
 * paging. Its JSON keys equal the member names, and nullable or reference members left null are
 * dropped from the payload.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class UrunListeServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "BaglantiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }

        [JsonProperty(PropertyName = "Arama", NullValueHandling = NullValueHandling.Ignore)]
        public string Arama { get; set; }
        /// <summary>
        /// The blank line after each attribute does not detach it; the attribute still applies to
        /// the next property.
        /// </summary>
        [JsonProperty(PropertyName = "KategoriListeGUID", NullValueHandling = NullValueHandling.Ignore)]

        public List<string> KategoriListeGUID { get; set; }
        [JsonProperty(PropertyName = "KategoriGUID", NullValueHandling = NullValueHandling.Ignore)]

        public string KategoriGUID { get; set; }
        [JsonProperty(PropertyName = "KategoriFriendlyURL", NullValueHandling = NullValueHandling.Ignore)]

        public string KategoriFriendlyURL { get; set; }
        /// <summary>
        /// Min and max bounds are strings, so they are sent exactly as set, with no numeric check
        /// here.
        /// </summary>
        [JsonProperty(PropertyName = "FiyatKDVliMin", NullValueHandling = NullValueHandling.Ignore)]

        public string FiyatKDVliMin { get; set; }
        [JsonProperty(PropertyName = "FiyatKDVliMaks", NullValueHandling = NullValueHandling.Ignore)]

        public string FiyatKDVliMaks { get; set; }
        [JsonProperty(PropertyName = "MarkaListeGUID", NullValueHandling = NullValueHandling.Ignore)]

        public List<string> MarkaListeGUID { get; set; }
        [JsonProperty(PropertyName = "MarkaGUID", NullValueHandling = NullValueHandling.Ignore)]

        public string MarkaGUID { get; set; }
        [JsonProperty(PropertyName = "RenkGUID", NullValueHandling = NullValueHandling.Ignore)]

        public string RenkGUID { get; set; }
        [JsonProperty(PropertyName = "FiyatAralikGUID", NullValueHandling = NullValueHandling.Ignore)]

        public string FiyatAralikGUID { get; set; }
        [JsonProperty(PropertyName = "DynamicFieldBoolCodes", NullValueHandling = NullValueHandling.Ignore)]
        public string DynamicFieldBoolCodes { get; set; }
        /// <summary>
        /// JsonIgnore keeps this list out of both serialization and deserialization, so it only
        /// exists in process.
        /// </summary>
        [JsonIgnore]
        public List<int> UrunIDListe { get; set; }
        /// <summary>
        /// A bool is never null, so NullValueHandling.Ignore has no effect here and false is still
        /// written; the same holds for every bool member in this type.
        /// </summary>
        [JsonProperty(PropertyName = "SatisKanaliCaprazSatis", NullValueHandling = NullValueHandling.Ignore)]

        public bool SatisKanaliCaprazSatis { get; set; }
        [JsonProperty(PropertyName = "SatisKanaliETicaret", NullValueHandling = NullValueHandling.Ignore)]

        public bool SatisKanaliETicaret { get; set; }
        [JsonProperty(PropertyName = "StokBilgisiGetir", NullValueHandling = NullValueHandling.Ignore)]

        public bool StokBilgisiGetir { get; set; }
        [JsonProperty(PropertyName = "GonderimYontemiGetir", NullValueHandling = NullValueHandling.Ignore)]

        public bool GonderimYontemiGetir { get; set; }



        /// <summary>
        /// Each entry pairs a DynamicFieldCode with a DynamicFieldValue; a null list is omitted
        /// from the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "UrunDynamicFieldRequestList", NullValueHandling = NullValueHandling.Ignore)]
        public List<UrunDynamicFieldRequest> UrunDynamicFieldRequestList { get; set; }

        [JsonProperty(PropertyName = "EkBilgiGrupKoduListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> EkBilgiGrupKoduListe { get; set; }

        [JsonProperty(PropertyName = "EkBilgiKodListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> EkBilgiKodListe { get; set; }

        [JsonProperty(PropertyName = "AnasayfadaGoster", NullValueHandling = NullValueHandling.Ignore)]
        public bool AnasayfadaGoster { get; set; }

        [JsonProperty(PropertyName = "SatisBolgesiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string SatisBolgesiGUID { get; set; }
        [JsonProperty(PropertyName = "UrunCoreObjectImageGetir", NullValueHandling = NullValueHandling.Ignore)]
        public bool UrunCoreObjectImageGetir { get; set; }

        [JsonProperty(PropertyName = "OrderBy", NullValueHandling = NullValueHandling.Ignore)]
        public string OrderBy { get; set; }
        /// <summary>
        /// Nullable, so leaving Skip or Take unset drops the key rather than sending zero.
        /// </summary>
        [JsonProperty(PropertyName = "Skip", NullValueHandling = NullValueHandling.Ignore)]
        public int? Skip { get; set; }
        [JsonProperty(PropertyName = "Take", NullValueHandling = NullValueHandling.Ignore)]
        public int? Take { get; set; }

    }


    /// <summary>
    /// Has no JsonProperty attributes, so its keys are the member names and null values follow the
    /// serializer's defaults.
    /// </summary>
    public class UrunDynamicFieldRequest
    {
        public string DynamicFieldCode { get; set; }
        public string DynamicFieldValue { get; set; }
    }
}
