/*
 * Returns an ID with two long serial numbers. Nothing here relates BaslangicSeriNo to BitisSeriNo,
 * and long allows values beyond the int range.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SYUretimPlaniBilgisiResponse : ResponseEntityBase
    {
        public int ID { get; set; }
        public long BaslangicSeriNo { get; set; }
        public long BitisSeriNo { get; set; }
    }
}
