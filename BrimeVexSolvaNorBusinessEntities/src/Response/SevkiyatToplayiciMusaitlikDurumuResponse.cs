/*
 * Picker availability for shipments: a picker user ID with collected quantity and quantity as
 * decimals.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SevkiyatToplayiciMusaitlikDurumuResponse
    {
        public int ToplayiciUserID { get; set; }
        public decimal ToplananMiktar { get; set; }
        public decimal Miktar { get; set; }
    }
}
