/*
 * One row; PaletFaturasiOlustur is bool?, so null stays distinct from false, while PaletSayisi
 * reads 0 when unset.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class DepoSevkiyatPlanlamaFaturaEdilecekPaletSayisiRowRequest
    {
        public string DepoSevkiyatID { get; set; }
        public bool? PaletFaturasiOlustur { get; set; }
        public int PaletSayisi { get; set; }
    }
}
