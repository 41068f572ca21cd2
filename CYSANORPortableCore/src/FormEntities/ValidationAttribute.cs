using System;

namespace CYSANOR.PortableCore.FormEntities 
{
    /// <summary>
    /// Model properties arına eklenen ve validasyon bilgilerini atmak için kullanılan attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true)]
    public class ValidationAttribute : Attribute
    {
        /// <summary>
        /// Alanın zorunlu alan olup olmadığı
        /// </summary>
        public bool ValidationIsRequired
        {
            get;
            set;
        }

        /// <summary>
        /// Alana girilecek verinin regex olması kuralı
        /// </summary>
        public string ValidationRegEx
        {
            get;
            set;
        }

        /// <summary>
        /// Alan verisine uygulanacak kuralların json ifadesi (Örnek: {"minNumeric":4, "maxValue":992})
        /// </summary>
        public string ValidationRulesJSON
        {
            // This is kept as raw JSON text and is not parsed here, so a malformed rule string is
            // only caught wherever it is later read.
            get;
            set;
        }

        /// <summary>
        /// Alan verisi validasyonu olmadığında Türkçe mesajı
        /// </summary>
        public string ValidationMessage_TR
        {
            get;
            set;
        }

        /// <summary>
        /// Alan verisi validasyonu olmadığında İngilizce mesajı
        /// </summary>
        public string ValidationMessage_EN
        {
            get;
            set;
        }

        /// <summary>
        /// Alan verisi validasyonu olmadığında Almanca mesajı
        /// </summary>
        public string ValidationMessage_DE
        {
            get;
            set;
        }

        /// <summary>
        /// Alan verisi validasyonu olmadığında Türkçe mesajlarının json ifadesi (localleri yazarken örnekteki gibi {"required":"..."} şeklinde yazın)
        /// <example>Örnek ({"required":"...", "minNumeric":"... {0}..." }) şeklinde kullanılır</example>
        /// </summary>
        public string ValidationMessagesJSON_TR
        {
            // The keys of this JSON object should match the rule names in ValidationRulesJSON,
            // plus "required". A "{0}" placeholder in a message is meant to receive the value of
            // that rule, as with minNumeric 4.
            get;
            set;
        }

        /// <summary>
        /// Alan verisi validasyonu olmadığında İngilizce mesajlarının json ifadesi (localleri yazarken örnekteki gibi {"required":"..."} şeklinde yazın)
        /// Örnek ({"required":"...", "minNumeric":"... {0}..." }) şeklinde kullanılır
        /// </summary>
        public string ValidationMessagesJSON_EN
        {
            get;
            set;
        }

        /// <summary>
        /// Alan verisi validasyonu olmadığında Almanca mesajlarının json ifadesi (localleri yazarken örnekteki gibi {"required":"..."} şeklinde yazın)
        /// Örnek ({"required":"...", "minNumeric":"... {0}..." }) şeklinde kullanılır
        /// </summary>
        public string ValidationMessagesJSON_DE
        {
            get;
            set;
        }

        /// <summary>
        /// Every argument is optional, so a bare [Validation] marks the field as required with no
        /// pattern, rules or messages. Because the attribute allows multiple uses, one member can
        /// carry several rule sets, each with its own messages.
        /// </summary>
        public ValidationAttribute(bool ValidationIsRequired = true, string ValidationRegEx = "", string ValidationRulesJSON = "", string ValidationMessage_TR = "", string ValidationMessage_EN = "", string ValidationMessage_DE = "", string ValidationMessagesJSON_TR = "", string ValidationMessagesJSON_EN = "", string ValidationMessagesJSON_DE = "")
        {
            // The properties are only copied from the arguments here. Empty-string defaults mean
            // "not set", so readers should check for empty rather than null.
            this.ValidationIsRequired = ValidationIsRequired;
            this.ValidationRegEx = ValidationRegEx;
            this.ValidationRulesJSON = ValidationRulesJSON;
            this.ValidationMessage_TR = ValidationMessage_TR;
            this.ValidationMessage_EN = ValidationMessage_EN;
            this.ValidationMessage_DE = ValidationMessage_DE;
            this.ValidationMessagesJSON_TR = ValidationMessagesJSON_TR;
            this.ValidationMessagesJSON_EN = ValidationMessagesJSON_EN;
            this.ValidationMessagesJSON_DE = ValidationMessagesJSON_DE;
        }
    }
}
