/*
 * Invoice line list result: the list class pairs the lines with a list summary, and each line
 * holds invoice, product and type references, quantity, list price, VAT rate, discount, net unit
 * price with and without VAT, net total, an accounting reference and a note.
 */
using System.Collections.Generic;
using CYSANOR.UICorePortable.UIObjectModelEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class FaturaKalemResponseListeResponse
    {
        public List<FaturaKalemResponse> FaturaKalemListe { get; set; }
        public ListSummaryResponse ListSummary { get; set; }
    }

    public class FaturaKalemResponse
    {
        /// <summary>
        /// ID is a string while FaturaID and UrunID are ints; quantities and money are strings, so
        /// formatting and parsing happen outside these types.
        /// </summary>
        public string ID { get; set; }
        public int FaturaID { get; set; }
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
        public string MuhasebeProgramiRefNo { get; set; }
        public string Aciklama { get; set; }
    }
}
