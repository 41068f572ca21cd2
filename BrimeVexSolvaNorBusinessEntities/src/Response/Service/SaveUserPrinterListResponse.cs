/*
 * Response pairing a PrinterName with a CBPGUID.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class SaveUserPrinterListResponse
    {
        public string PrinterName { get; set; }
        public string CBPGUID { get; set; }
    }
}
