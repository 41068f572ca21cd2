/*
 * Sort record pairing an entity's numeric and encoded IDs with an optional order number.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class CoreEntityObjectSortDTO
    {
        public int ID { get; set; }
        public string EncID { get; set; }
        public int? OrderNo { get; set; }

    }

}
