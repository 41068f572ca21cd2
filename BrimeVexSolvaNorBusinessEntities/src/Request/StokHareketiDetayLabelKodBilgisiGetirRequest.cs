/*
 * Carries KonumID, KonumTipiID and LabelKod strings, plus an int HareketTipi that reads 0 when
 * unset.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class StokHareketiDetayLabelKodBilgisiGetirRequest
    {
        public string KonumID { get; set; }
        public string KonumTipiID { get; set; }
        public int HareketTipi { get; set; }
        public string LabelKod { get; set; }
    }
}
