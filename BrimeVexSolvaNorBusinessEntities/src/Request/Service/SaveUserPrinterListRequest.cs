/*
 * Saves a list of printer names for a user ID along with a CBPGUID. It does not derive from
 * BaseServiceRequest.
 */
using BrimeVex.SolvaNor.BusinessEntities.Request.Service;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SaveUserPrinterListRequest
    {
        public List<string> PrinterNameList { get; set; }
        public string CBPGUID { get; set; }
        public int UserID { get; set; }
    }
}
