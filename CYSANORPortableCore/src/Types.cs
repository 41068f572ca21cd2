using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CYSANOR.PortableCore
{
    /// <summary>
    /// Container for enums shared by requests and responses.
    /// </summary>
    public class Types
    {
        /// <summary>
        /// Serverdan cihazlara dönülen mesaj sonucu
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum EnmResponseStatus
        {
            /// <summary>
            /// Hata
            /// </summary>
            Error,
            /// <summary>
            /// Sorun yok
            /// </summary>
            OK
        }
    }
}
