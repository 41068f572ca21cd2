/*
 * Returns FirmaKodu as text alongside FirmaKoduInt as a long and FirmaKoduIntStr as a string, plus
 * an ID and a bool, on top of ResponseEntityBase. Nothing here ensures the three forms agree.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SYUrunUygunFirmaKoduResponse : ResponseEntityBase
    {
        public string FirmaKoduPrefix { get; set; }
        public string FirmaKodu { get; set; }
        public long FirmaKoduInt { get; set; }
        public string FirmaKoduIntStr { get; set; }
        public int UrunFirmaKoduID { get; set; }
        public bool SiradakiKod { get; set; }
    }
}
