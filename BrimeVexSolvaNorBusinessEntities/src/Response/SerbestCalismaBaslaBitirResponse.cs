/*
 * Result of starting or finishing free work, extending ExecutionResult with a status code, button
 * text and CSS class, and a timer's object ID, object type ID, integer value and status code.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SerbestCalismaBaslaBitirResponse:ExecutionResult
    {
        public string SerbestCalismaDurumKodu { get; set; }
        public string SerbestCalismaBtnText { get; set; }
        public string SerbestCalismaBtnCssClass { get; set; }
        public string SerbestCalismaTimerObjectID { get; set; }
        public string SerbestCalismaTimerObjectTypeID { get; set; }
        public int SerbestCalismaTimerValue { get; set; }
        public string SerbestCalismaTimerStatusCode { get; set; }
    }
}
