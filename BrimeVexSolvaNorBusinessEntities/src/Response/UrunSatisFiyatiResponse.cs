/*
 * Returns decimal prices, nullable settings, and a list of UrunSatisFiyatiUrunSecimResponse rows,
 * each pairing a UrunReceteID with two decimals.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class UrunSatisFiyatiResponse
    {
        public decimal BirimFiyat { get; set; }
        public decimal BirimFiyatKDVli { get; set; }
        /// <summary>
        /// Nullable, unlike BirimFiyat and BirimFiyatKDVli, which read as 0 when unset; here
        /// absence stays null.
        /// </summary>
        public decimal? IndirimsizBirimFiyat { get; set; }
        public decimal? IndirimsizBirimFiyatKDVli { get; set; }

        public int? KiralamaSuresi { get; set; }
        public int? KiralamaPeriyotID { get; set; }
        public int? KiralamaAyariID { get; set; }

        public decimal? DepozitoUcreti { get; set; }
        public int? ParaBirimiID { get; set; }

        public int? KDVTipID { get; set; }

        public decimal KDVOrani { get; set; }




        /// <summary>
        /// Null until assigned; readers must check before iterating.
        /// </summary>
        public List<UrunSatisFiyatiUrunSecimResponse> UrunSecimListe { get; set; }
    }


    public class UrunSatisFiyatiUrunSecimResponse
    {
        public int UrunReceteID { get; set; }

        public decimal EkUcretBirimFiyat { get; set; }
        public decimal EkUcretBirimFiyatKDVli { get; set; }
    }




}
