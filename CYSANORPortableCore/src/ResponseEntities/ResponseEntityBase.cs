/*
 * Base of the server replies here: status code and message, version-check flags and texts under
 * short JSON names, an alert, and an OK or Error status. Subclasses inherit a Status of OK from
 * the constructor and an alert that is never null.
 */
using Newtonsoft.Json;
using System;

namespace CYSANOR.PortableCore.ResponseEntities
{
    [Serializable]
    public class ResponseEntityBase
    {
        [JsonProperty(PropertyName = "StatusCode", NullValueHandling = NullValueHandling.Ignore)]
        public string StatusCode { get; set; }

        [JsonProperty(PropertyName = "StatusMessage", NullValueHandling = NullValueHandling.Ignore)]
        public string StatusMessage { get; set; }

        [JsonProperty(PropertyName = "iv", NullValueHandling = NullValueHandling.Ignore)]
        public bool? InvalidVersion { get; set; }

        [JsonProperty(PropertyName = "svm", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowMessage { get; set; }

        [JsonProperty(PropertyName = "vm", NullValueHandling = NullValueHandling.Ignore)]
        public string VersionMessage { get; set; }

        [JsonProperty(PropertyName = "vmt", NullValueHandling = NullValueHandling.Ignore)]
        public string VersionMessageTitle { get; set; }

        [JsonProperty(PropertyName = "snvd", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowNewVersion { get; set; }

        [JsonProperty(PropertyName = "nvdl", NullValueHandling = NullValueHandling.Ignore)]
        public string NewVersionDownloadLink { get; set; }

        /// <summary>
        /// Backing field for the lazy getter below; it may be null, but the property never returns
        /// null.
        /// </summary>
        private AlertMessage _AlertMessage;
        /// <summary>
        /// The getter creates a Success alert with an empty message on first read, so the property
        /// never returns null and serialization always writes an AlertMessage; setting null only
        /// makes the next read create a fresh one.
        /// </summary>
        [JsonProperty(PropertyName = "AlertMessage", NullValueHandling = NullValueHandling.Ignore)]
        public AlertMessage AlertMessage
        {
            get
            {
                if (_AlertMessage == null)
                {
                    _AlertMessage = new AlertMessage(AlertMessage.EnmAlertMessageTypes.Success, "");
                }
                return _AlertMessage;
            }
            set { _AlertMessage = value; }
        }

        /// <summary>
        /// Written as the enum name through the StringEnumConverter on EnmResponseStatus; as a
        /// value type it is always written.
        /// </summary>
        [JsonProperty(PropertyName = "Status", NullValueHandling = NullValueHandling.Ignore)]
        public Types.EnmResponseStatus Status { get; set; }

        /// <summary>
        /// A reply therefore reports OK unless code sets Status to Error.
        /// </summary>
        public ResponseEntityBase()
        {
            this.Status = Types.EnmResponseStatus.OK;
        }
    }
}
