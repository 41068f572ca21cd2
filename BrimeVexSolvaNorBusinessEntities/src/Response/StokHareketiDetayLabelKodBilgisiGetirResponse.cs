/*
 * Returns display values on top of ResponseEntityBase, all as strings, IDs included. RafID and
 * StokSahibiID must be parsed before being used as numbers.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class StokHareketiDetayLabelKodBilgisiGetirResponse : ResponseEntityBase
    {
        public string UrunAdi { get; set; }
        public string Miktar { get; set; }
        public string RafBarkodu { get; set; }
        public string RafID { get; set; }
        public string OncekiRafBarkodu { get; set; }

        public string StokSahibiAdi { get; set; }

        public string StokSahibiID { get; set; }
    }
}
