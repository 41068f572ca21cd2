/*
 * Defines the JSON shapes a dashboard answer is written in. A response holds a list of items, and
 * each item kind extends the common item with its own payload: a grid, a list of Doviz rows, gauge
 * values or Baslik/Deger rows. Every property maps to a short key and is left out of the JSON when
 * null, which keeps payloads small.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using CYSANOR.UICorePortable.UIObjectModelEntities;
namespace BrimeVex.SolvaNor.BusinessEntities.Dashboard
{
    public class DashboardResponse
    {
        /// <summary>
        /// Declared with the base item type, so the list can hold any of the derived item kinds
        /// below.
        /// </summary>
        [JsonProperty(PropertyName = "il", NullValueHandling = NullValueHandling.Ignore)]
        public List<DashboardItemResponse> ItemListe { get; set; }
    }

    public class DashboardItemResponse
    {
        /// <summary>
        /// Keys b, bCss, b2, icn, d and it belong to every derived item, so derived classes use
        /// other keys, as gvr, dkrr, glc, v1, v2 and il do.
        /// </summary>
        [JsonProperty(PropertyName = "b", NullValueHandling = NullValueHandling.Ignore)]
        public string Baslik { get; set; }
        [JsonProperty(PropertyName = "bCss", NullValueHandling = NullValueHandling.Ignore)]
        public string BaslikCss { get; set; }
        [JsonProperty(PropertyName = "b2", NullValueHandling = NullValueHandling.Ignore)]
        public string Baslik2 { get; set; }
        [JsonProperty(PropertyName = "icn", NullValueHandling = NullValueHandling.Ignore)]
        public string Icon { get; set; }
        [JsonProperty(PropertyName = "d", NullValueHandling = NullValueHandling.Ignore)]
        public string Deger { get; set; }
        [JsonProperty(PropertyName = "it", NullValueHandling = NullValueHandling.Ignore)]
        public string ItemType { get; set; }


    }

    /// <summary>
    /// Carries a UIOMIGridViewResponse under key gvr next to the common item fields.
    /// </summary>
    public class DashboardItemWithGridResponse : DashboardItemResponse
    {
        [JsonProperty(PropertyName = "gvr", NullValueHandling = NullValueHandling.Ignore)]
        public UIOMIGridViewResponse gridViewResponse { get; set; }

    }




    public class DashboardItemDovizKurlariResponse : DashboardItemResponse
    {
        [JsonProperty(PropertyName = "dkrr", NullValueHandling = NullValueHandling.Ignore)]
        public List<DovizKurlariItemRowResponse> DovizKurlariItemResponse { get; set; }
    }

    public class DovizKurlariItemRowResponse
    {
        [JsonProperty(PropertyName = "durl", NullValueHandling = NullValueHandling.Ignore)]
        public string DovizUrl { get; set; }
        [JsonProperty(PropertyName = "dp", NullValueHandling = NullValueHandling.Ignore)]
        public string DovizPng { get; set; }
        [JsonProperty(PropertyName = "da", NullValueHandling = NullValueHandling.Ignore)]
        public string DovizAdi { get; set; }
        [JsonProperty(PropertyName = "dk", NullValueHandling = NullValueHandling.Ignore)]
        public string DovizKodu { get; set; }
        /// <summary>
        /// Prices stay strings, so any number formatting happens before they are set.
        /// </summary>
        [JsonProperty(PropertyName = "af", NullValueHandling = NullValueHandling.Ignore)]
        public string AlisFiyati { get; set; }
        [JsonProperty(PropertyName = "sf", NullValueHandling = NullValueHandling.Ignore)]
        public string SatisFiyati { get; set; }
    }

    public class DashboardItemGaugeResponse : DashboardItemResponse
    {

        [JsonProperty(PropertyName = "glc", NullValueHandling = NullValueHandling.Ignore)]
        public string GaugeLineColor { get; set; }
        [JsonProperty(PropertyName = "v1", NullValueHandling = NullValueHandling.Ignore)]
        public string Value1 { get; set; }
        [JsonProperty(PropertyName = "v2", NullValueHandling = NullValueHandling.Ignore)]
        public string Value2 { get; set; }
    }




    public class DashboardItemMultiValueResponse : DashboardItemResponse
    {
        /// <summary>
        /// Reuses key il from DashboardResponse without a clash, since the two are unrelated types.
        /// </summary>
        [JsonProperty(PropertyName = "il", NullValueHandling = NullValueHandling.Ignore)]
        public List<DashboardItemMultiValueRowResponse> ItemListe { get; set; }
    }

    /// <summary>
    /// Rows use the same b and d keys as the common item fields, so a row reads like a small
    /// Baslik/Deger pair.
    /// </summary>
    public class DashboardItemMultiValueRowResponse
    {
        [JsonProperty(PropertyName = "b", NullValueHandling = NullValueHandling.Ignore)]
        public string Baslik { get; set; }
        [JsonProperty(PropertyName = "d", NullValueHandling = NullValueHandling.Ignore)]
        public string Deger { get; set; }
    }
}
