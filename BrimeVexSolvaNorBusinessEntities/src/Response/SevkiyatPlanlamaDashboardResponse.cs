/*
 * Shipment planning dashboard data: one row per region, each with its vehicle types and a grid of
 * shipments. Each vehicle type carries weight, volume, pallet, quantity and order count as text,
 * each with its own visibility flag, plus a gauge line colour and a plan action.
 */
using System;
using System.Collections.Generic;
using CYSANOR.UICorePortable.UIObjectModelEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SevkiyatPlanlamaDashboardResponse
    {
        public List<SevkiyatPlanlamaDashboardRowResponse> ItemListe { get; set; }
    }

    public class SevkiyatPlanlamaDashboardRowResponse
    {
        public string BolgeAdi { get; set; }
        public List<SevkiyatPlanlamaDashboardAracTipiResponse> AracTipiListe { get; set; }
        public UIOMIGridViewResponse SevkiyatGridViewResponse { get; set; }
    }

    public class SevkiyatPlanlamaDashboardAracTipiResponse
    {
        public string AracID { get; set; }
        public string AracTipiAdi { get; set; }
        public string Agirlik { get; set; }
        public Boolean AgirlikVisible { get; set; }
        public string Hacim { get; set; }
        public Boolean HacimVisible { get; set; }
        public string Palet { get; set; }
        public Boolean PaletVisible { get; set; }
        public string Miktar { get; set; }
        public Boolean MiktarVisible { get; set; }
        public string SiparisAdedi { get; set; }
        public Boolean SiparisAdediVisible { get; set; }
        public string GaugeLineColor { get; set; }
        public string PlanlaAction { get; set; }
        /// <summary>
        /// Gauge maximum and current value are ints, while the load figures above are strings.
        /// </summary>
        public int GaugeMaxValue { get; set; }
        public int GaugeValue { get; set; }
    }
}
