using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace CYSANOR.PortableCore.ResponseEntities
{
    /// <summary>
    /// Message shown to the user, either as a script popup or inline, with optional confirm and
    /// refuse actions when Type is Confirm.
    /// </summary>
    [Serializable]
    public class AlertMessage
    {
        /// <summary>
        /// Alert mesajının çeşidi
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum EnmAlertMessageTypes
        {
            /// <summary>
            /// Başarılı mesajı
            /// </summary>
            Success,
            /// <summary>
            /// Hata mesajı
            /// </summary>
            Error,
            /// <summary>
            /// Onay penceresi gösterim mesajı
            /// </summary>
            Confirm,
            /// <summary>
            /// Uyarı mesajı
            /// </summary>
            Warning,
            /// <summary>
            /// Bilgi mesajı
            /// </summary>
            Info,
            /// <summary>
            /// Gösterilecek mesaj yok
            /// </summary>
            None,
        }

        /// <summary>
        /// Hangi view içine yazdırılacak
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum EnmAlertMessageViewType
        {
            /// <summary>
            /// Sweet Alert penceresinde açılacak
            /// </summary>
            Script,
            /// <summary>
            /// Inline View içinde gösterilecek
            /// </summary>
            InlineMessage,
        }

        /// <summary>
        /// ViewType defaults to Script, so callers that pass only a type and text get a popup.
        /// </summary>
        public AlertMessage(EnmAlertMessageTypes Type, string Message, EnmAlertMessageViewType ViewType = AlertMessage.EnmAlertMessageViewType.Script)
        {
            this.Type = Type;
            this.Message = Message;
            this.ViewType = ViewType;
        }

        /// <summary>
        /// Mesajın Tipi (Süccess : Geçerli,Error : Hata,Confirm : Evet Hayır,Warning : Uyarı,Info : Bilgi)
        /// </summary>
        [JsonProperty(PropertyName = "Type", NullValueHandling = NullValueHandling.Ignore)]
        public EnmAlertMessageTypes Type { get; set; }

        /// <summary>
        /// Mesajın Tipi (Script : AlertMessage.Message Alanına gelen yazıyı Sweet Alert Mesajı olarak gönder, InlineMessage : AlertMessage.Message Alanına gelen yazıyı html sayfaı olarak gönder)
        /// </summary>
        [JsonProperty(PropertyName = "ViewType", NullValueHandling = NullValueHandling.Ignore)]
        public EnmAlertMessageViewType ViewType { get; set; }

        /// <summary>
        /// Confirm ekranı geliyorsa hangi urle gidecek onu belli et alert confirm tipinde ise
        /// </summary>
        [JsonProperty(PropertyName = "ConfirmActionUrl", NullValueHandling = NullValueHandling.Ignore)]
        public string ConfirmActionUrl { get; set; }

        /// <summary>
        /// Confirm ekranı geliyorsa hangi forma submit et
        /// </summary>
        [JsonProperty(PropertyName = "ConfirmActionSubmitFormName", NullValueHandling = NullValueHandling.Ignore)]
        public string ConfirmActionSubmitFormName { get; set; }

        /// <summary>
        /// Confirm ekranı geliyorsa hangi action ile işlem yapılacak
        /// </summary>
        [JsonProperty(PropertyName = "ConfirmActionValue", NullValueHandling = NullValueHandling.Ignore)]
        public string ConfirmActionValue { get; set; }

        /// <summary>
        /// Red etmek içib ne yapsın
        /// </summary>
        [JsonProperty(PropertyName = "RefuseActionValue", NullValueHandling = NullValueHandling.Ignore)]
        public string RefuseActionValue { get; set; }

        /// <summary>
        /// Confirm ekranı geliyorsa Confirm Butonu üzerinde ne yazacak
        /// </summary>
        [JsonProperty(PropertyName = "ConfirmButtonText", NullValueHandling = NullValueHandling.Ignore)]
        public string ConfirmButtonText { get; set; }

        /// <summary>
        /// Confirm ekranı geliyorsa Confirm Butonu'nun Css Class'ı
        /// </summary>
        [JsonProperty(PropertyName = "ConfirmButtonCssClass", NullValueHandling = NullValueHandling.Ignore)]
        public string ConfirmButtonCssClass { get; set; }

        /// <summary>
        /// Confirm ekranı geliyorsa Refuse Butonu üzerinde ne yazacak
        /// </summary>
        [JsonProperty(PropertyName = "RefuseButtonText", NullValueHandling = NullValueHandling.Ignore)]
        public string RefuseButtonText { get; set; }

        /// <summary>
        /// Confirm ekranı geliyorsa RefuseButonu'nun Css Class'ı
        /// </summary>
        [JsonProperty(PropertyName = "RefuseButtonCssClass", NullValueHandling = NullValueHandling.Ignore)]
        public string RefuseButtonCssClass { get; set; }

        /// <summary>
        /// Kept in a backing field so setting Message also updates IsSet.
        /// </summary>
        private string _Message;

        /// <summary>
        /// Mesajın Açıklaması
        /// </summary>
        [JsonProperty(PropertyName = "Message", NullValueHandling = NullValueHandling.Ignore)]
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                _Message = value;
                // Null and empty text both leave IsSet false, e.g. "" gives false and "Saved"
                // gives true.
                IsSet = !string.IsNullOrEmpty(_Message);
            }
        }

        /// <summary>
        /// Public field, so the default serializer writes it too; a Message set during
        /// deserialization also sets it.
        /// </summary>
        public bool IsSet = false;
    }
}
