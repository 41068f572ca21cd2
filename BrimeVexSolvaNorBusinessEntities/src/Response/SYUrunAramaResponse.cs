/*
 * Holds display strings and two int members on top of ResponseEntityBase, with amounts kept as
 * text.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SYUrunAramaResponse : ResponseEntityBase
    {
        public int ID { get; set; }
        public string Kodu { get; set; }
        public string Adi { get; set; }
        public string EAN { get; set; }
        public string BirimKodu { get; set; }
        public string BirimAdi { get; set; }
        public string ListeFiyati { get; set; }
        public string KDVOrani { get; set; }
        public int UretimVar { get; set; }

        public string StokMiktari { get; set; }

        /// <summary>
        /// This is int, capped at 2,147,483,647, while the same-named member in
        /// SYUrunBilgisiResponse and SYSatisKalemUrunBilgisiResponse is long.
        /// </summary>
        public int SiradakiUretimSeriNo { get; set; }
    }
}
