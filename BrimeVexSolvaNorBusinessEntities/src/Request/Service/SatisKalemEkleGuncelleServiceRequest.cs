/*
 * Adds or updates a sale line for a product in a sales region, with an optional delivery slot and
 * a recipe selection list. The two helper classes in this file are nested payloads only and do not
 * derive from BaseServiceRequest.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisKalemEkleGuncelleServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string SatisKalemGUID { get; set; }
        public string SatisBolgesiGUID { get; set; }
        public string UrunGUID { get; set; }
        /// <summary>
        /// Miktar and EklenecekMiktar are nullable decimals, so an absent quantity is distinct from
        /// 0.
        /// </summary>
        public decimal? Miktar { get; set; }
        public string Aciklama { get; set; }
        public decimal? EklenecekMiktar { get; set; }
        public int? CaprazSatis { get; set; }
        public SatisKalemDagitimTakvimiServiceRequest DagitimTakvimi { get; set; }
        public List<SatisKalemUrunReceteRowServiceRequest> SatisKalemUrunReceteListe { get; set; }
    }

    public class SatisKalemDagitimTakvimiServiceRequest
    {
        public string TeslimTarihi { get; set; }
        public string DagitimTakvimiPlanGUID { get; set; }
    }

    public class SatisKalemUrunReceteRowServiceRequest
    {
        public int UrunReceteID { get; set; }
        public bool? OpsiyonelUrunOlsun { get; set; }
        public int? SecenekUrunReceteID { get; set; }
        public bool Eslesti { get; set; }
    }
}
