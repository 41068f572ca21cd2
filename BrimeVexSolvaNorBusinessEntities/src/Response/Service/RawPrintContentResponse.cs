/*
 * Adds three plain strings, PrinterName, PrinterAddress and RawContent, to whatever
 * ResponseEntityBase already carries.
 */
using CYSANOR.PortableCore.ResponseEntities;
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class RawPrintContentResponse : ResponseEntityBase
    {
        public string PrinterName { get; set; }
        public string PrinterAddress { get; set; }
        public string RawContent { get; set; }
    }
}
