/*
 * Invoicing details of a sale: a list of invoice rows, each with title, number, invoice and
 * planned dates, note, amount, VAT and VAT-inclusive amount, plus the invoicing type, payment
 * amount and flags for showing the payment plan and invoicing details. Dates and money are
 * strings.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SatisFaturalandirmaBilgisiResponse
    {
        public List<SatisFaturalandirmaBilgisiRowResponse> FaturaListe { get; set; }
        public int FaturalandirmaTipiID { get; set; }
        public string OdemeTutari { get; set; }
        public bool OdemePlaniGoster { get; set; }
        public bool FaturalandirmaBilgisiGoster { get; set; }
    }

    public class SatisFaturalandirmaBilgisiRowResponse
    {
        public string ID { get; set; }
        public string Baslik { get; set; }
        public string FaturaNo { get; set; }
        public string FaturaTarihi { get; set; }
        public string PlanlananIslemTarihi { get; set; }
        public string Aciklama { get; set; }
        public string Tutar { get; set; }
        public string KDV { get; set; }
        public string TutarKDVli { get; set; }
    }
}
