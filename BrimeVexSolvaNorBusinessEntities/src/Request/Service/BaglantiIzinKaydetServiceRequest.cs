/*
 * Extends BaseServiceRequest with BaglantiGUID, an int WebSiteID, and an IzinList of strings that
 * is null until assigned.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
   public class BaglantiIzinKaydetServiceRequest: BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public int WebSiteID { get; set; }
        public List<string> IzinList { get; set; }
    }
}
