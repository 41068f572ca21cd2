/*
 * Groups text fields, including two date strings and a DurumID string, with four nullable int IDs.
 * For those IDs, null means no value was given, which keeps it distinct from 0.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SevkiyatPlanlamaDasboardListeRequest
    {
        public string AracTipiID { get; set; }
        public string SevkiyatYontemiKodu { get; set; }
        public string SiparisNo { get; set; }
        public string SevkiyatNo { get; set; }
        public string DagitimPlanNo { get; set; }
        public int? DagitimBolgesiID { get; set; }
        public int? SatisBolgesiID { get; set; }
        /// <summary>
        /// Both dates stay strings, so their format is whatever the caller sends, and parsing
        /// happens outside this class.
        /// </summary>
        public string PlanlananSevkBaslangicTarihi { get; set; }
        public string PlanlananSevkBitisTarihi { get; set; }
        public int? SaatAraligiID { get; set; }
        public int? DepoID { get; set; }

        public string DurumID { get; set; }

        public string Siralama { get; set; }
    }
}
