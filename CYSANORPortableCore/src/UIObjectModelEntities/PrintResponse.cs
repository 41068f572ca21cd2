/*
 * Print reply: printer IP and port, the content as text and as a byte array, and the name of the
 * language the content is written in.
 */
using CYSANOR.PortableCore.ResponseEntities;
using Newtonsoft.Json;

namespace CYSANOR.PortableCore.UIObjectModelEntities
{
    public class PrintResponse : ResponseEntityBase
    {
        public string PrinterIP { get; set; }
        public int PrinterPort { get; set; }
        public string Content { get; set; }
        public string ProgrammingLanguage { get; set; }
        public byte[] ContentByteArray { get; set; }
    }
}
