/*
 * Product details for an invoice line, returned with the base response fields: search and product
 * IDs, code, name, EAN, unit, unit price, discount percentage, amount, VAT rate, VAT and
 * VAT-inclusive amount, with every figure held as a string.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class FaturaKalemUrunBilgisiResponse : ResponseEntityBase
    {
        public int UrunAramaID { get; set; }
        public int ID { get; set; }
        public string Kodu { get; set; }
        public string Adi { get; set; }
        public string EAN { get; set; }
        public string BirimKodu { get; set; }
        public string BirimAdi { get; set; }
        public string BirimFiyat { get; set; }
        public string IndirimYuzde { get; set; }
        public string Tutar { get; set; }
        public string KDVOrani { get; set; }
        public string KDV { get; set; }
        public string TutarKDVli { get; set; }
    }
}
