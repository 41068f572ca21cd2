/*
 * Stores the progress and result of one step of a generic Excel upload: the step's IDs, a status
 * byte, processed and total row counts, the load response text, record counts split into read,
 * added, updated, unchanged, failed and warned, and the Excel column response text.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class OSGenericExcelStepDTO
    {
        public int ID { get; set; }
        public int GenericExcelUploadSettingStepID { get; set; }
        public byte Durum { get; set; }
        public int IslenenSatir { get; set; }
        public int ToplamSatir { get; set; }
        public string YuklemeResponse { get; set; }
        public int ToplamKayitSayisi { get; set; }
        public int OkunabilenKayitlar { get; set; }
        public int EklenenKayitlar { get; set; }
        public int GuncellenenKayitlar { get; set; }
        public int AyniKalanKayitlar { get; set; }
        public int HataliKayitlar { get; set; }
        public int UyariVerenKayitlar { get; set; }
        public string ExcelColumnResponse { get; set; }
    }
}
