/*
 * Shipment line list: each line holds a product ID, an optional source, a target and optional
 * related sales line IDs, code, name, quantity as text, a stock movement and whether the product
 * is stocked.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SevkiyatKalemListeResponse
    {
        public List<SevkiyatKalemResponse> SevkiyatKalemListe { get; set; }

    }

    public class SevkiyatKalemResponse
    {
        public string ID { get; set; }
        public int UrunID { get; set; }
        public int? KaynakID { get; set; }
        public int HedefID { get; set; }
        public int? IlgiliSatisKalemID { get; set; }
        public int? IlgiliSatisCokluTeslimatKalemID { get; set; }
        public string UrunKodu { get; set; }
        public string UrunAdi { get; set; }
        public string Miktar { get; set; }
        /// <summary>
        /// Newtonsoft.Json leaves this property out of the serialized JSON when it is null instead
        /// of writing a null value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public UrunTransferDTO UrunStokHareket { get; set; }
        public bool StokluUrun { get; set; }
    }
}
