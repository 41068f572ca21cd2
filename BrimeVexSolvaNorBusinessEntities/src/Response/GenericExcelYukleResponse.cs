/*
 * Carries the outcome of reading and loading an Excel file in steps: a summary of record counts, a
 * grid of read records, lists of rows that failed, will be skipped or raised warnings, texts and a
 * link for the load button and step header, result messages and form alerts.
 * GenericExcelYukleOkunmayanKayit describes one such row by its row number, code and type, and
 * GenericExcelYukleParams names the read action, the reload filter and the entity.
 */
using CYSANOR.UICorePortable.UIObjectModelEntities;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class GenericExcelYukleResponse
    {
        public int Sayi { get; set; }
        public GenericExcelYukleOzetBilgi OzetBilgi { get; set; }
        public UIOMIGridViewResponse OkunanKayitListe{ get; set; }
        public List<GenericExcelYukleOkunmayanKayit> HataliKayitListe { get; set; }
        public List<GenericExcelYukleOkunmayanKayit> IslemYapilmayacakKayitListe { get; set; }
        public List<GenericExcelYukleOkunmayanKayit> UyariVerenKayitListe { get; set; }
        public string YukleButtonText { get; set; }
        public string YukleButtonLink { get; set; }
        public string YukleStepHeader { get; set; }
        public List<string> YuklemeSonucMesajListe { get; set; }
        public int SonrakiStepVar { get; set; }
        public int ExcelID { get; set; }
        public string FormAlertText { get; set; }
        public string FormAlertTextKayitGuncelleme { get; set; }
        public int IsFormVisible { get; set; }
        public int IsFormVisibleKayitGuncelleme { get; set; }

        /// <summary>
        /// Starts the summary and the three row lists empty so they can be filled without null
        /// checks; OkunanKayitListe and YuklemeSonucMesajListe are not set here and stay null until
        /// assigned.
        /// </summary>
        public GenericExcelYukleResponse()
        {
            OzetBilgi = new GenericExcelYukleOzetBilgi();
            HataliKayitListe = new List<GenericExcelYukleOkunmayanKayit>();
            UyariVerenKayitListe = new List<GenericExcelYukleOkunmayanKayit>();
            IslemYapilmayacakKayitListe = new List<GenericExcelYukleOkunmayanKayit>();
        }
    }

    public class GenericExcelYukleOzetBilgi
    {
        public int ToplamKayitSayisi { get; set; }
        public int OkunabilenKayitlar { get; set; }
        public int EklenecekKayitlar { get; set; }
        public int GuncellenecekKayitlar { get; set; }
        public int VarOlanKayitlar { get; set; }
        public int HataliKayitlar { get; set; }
        public int UyariVerenKayitlar { get; set; }
    }

    public class GenericExcelYukleOkunmayanKayit
    {
        public int HataSatiri { get; set; }
        public string HataKodu { get; set; }
        public string HataTipi { get; set; }
    }

    public class GenericExcelYukleParams
    {
        public string DosyaOkuActionController { get; set; }
        public string ReloadFiltre { get; set; }
        public string EntityName { get; set; }
    }
}
