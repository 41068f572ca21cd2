/*
 * Data for capacity planning of production operations: KapasitePlanlamaDTO wraps items that each
 * tie an object and production ID to a work station type, an optional station, operation and
 * planned durations, optional start and end dates, a planned flag and notes. The other two classes
 * describe a work calendar shift and when a station can start.
 */
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class KapasitePlanlamaDTO
    {
        public List<KapasitePlanlamaItemDTO> ItemListe { get; set; }
    }

    public class KapasitePlanlamaItemDTO
    {
        public int ObjectID { get; set; }
        public int IsIstasyonuTipID { get; set; }
        /// <summary>
        /// The station is nullable while its type is a plain int, so an item can name a station
        /// type without a concrete station.
        /// </summary>
        public int? IsIstasyonuID { get; set; }
        public decimal IslemSuresi { get; set; }
        public decimal PlanlananIslemSuresi { get; set; }
        public DateTime? BaslangicTarihi { get; set; }
        public DateTime? BitisTarihi { get; set; }
        public int UretimID { get; set; }
        public int OperasyonListesiOrderNo { get; set; }
        public bool Planlandi { get; set; }
        public List<string> lstAciklama { get; set; }

    }

    public class KapasitePlanlamaVardiyaDTO
    {
        public int ID { get; set; }
        public int CalismaTakvimiID { get; set; }
        /// <summary>
        /// Shift times are split into separate hour and minute integers, so a shift from 08:30 to
        /// 17:00 is stored as 8, 30, 17 and 0.
        /// </summary>
        public int Gun { get; set; }
        public int BaslangicSaat { get; set; }
        public int BaslangicDakika { get; set; }
        public int BitisSaati { get; set; }
        public int BitisDakika { get; set; }
        public int VardiyaSiraNo { get; set; }
    }

    public class KapasitePlanlamaIsIstasyonuDTO
    {
        public int IsIstasyonuID { get; set; }
        public int IsIstasyonuTipID { get; set; }
        public DateTime? BaslanabilirTarih { get; set; }
    }
}
