/*
 * Describes a raw print job: object type and ID, format, label settings and copy count. It derives
 * from RequestEntityBase rather than BaseServiceRequest.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class RawPrintContentRequest : RequestEntityBase  
    {
        public string ObjectType { get; set; }
        public string ObjectID { get; set; }
        public string FormatType { get; set; }
        public int? LabelFormatID { get; set; }
        public string LabelTypeCode { get; set; }
        public string CoreBufferParameterGUID { get; set; }
        /// <summary>
        /// An unset CopyCount is 0.
        /// </summary>
        public int CopyCount { get; set; }
    }
}
