/*
 * Purchase order line list result: the list class pairs lines with a list summary, and each line
 * holds order and product references, quantity and pricing as strings, an optional delivery date,
 * production planning fields, an accounting reference, a manual status ID and a note.
 */
using System;
using System.Collections.Generic;
using CYSANOR.UICorePortable.UIObjectModelEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SatinAlmaSiparisKalemListeResponse
    {
        public List<SatinAlmaSiparisKalemResponse> SatinAlmaSiparisKalemListe { get; set; }
        public ListSummaryResponse ListSummary { get; set; }
    }

    public class SatinAlmaSiparisKalemResponse
    {
        /// <summary>
        /// ID and ManuelDurumID are strings while SiparisID and UrunID are ints.
        /// </summary>
        public string ID { get; set; }
        public int SiparisID { get; set; }
        public int UrunID { get; set; }
        public string UrunKodu { get; set; }
        public string UrunAdi { get; set; }
        public string TurAdi { get; set; }
        public string Miktar { get; set; }
        public string ListeFiyati { get; set; }
        public string KDVOrani { get; set; }
        public string Indirim { get; set; }
        public string NetBirimFiyat { get; set; }
        public string NetBirimFiyatKDVli { get; set; }
        public string NetTutar { get; set; }
        public DateTime? TeslimTarihi { get; set; }
        /// <summary>
        /// UretimVar, UretimPlaniOlusturEnabled and UretimPlanlansin are ints rather than bools;
        /// the planned quantity and the plan's start and end serial numbers are strings.
        /// </summary>
        public int UretimVar { get; set; }
        public int UretimPlaniOlusturEnabled { get; set; }
        public string StokMiktari { get; set; }
        public int UretimPlanlansin { get; set; }
        public string PlanlananMiktar { get; set; }
        public string UretimPlaniBaslangicSeriNo { get; set; }
        public string UretimPlaniBitisSeriNo { get; set; }
        public string MuhasebeProgramiRefNo { get; set; }
        public string ManuelDurumID { get; set; }
        public string Aciklama { get; set; }
    }
}
