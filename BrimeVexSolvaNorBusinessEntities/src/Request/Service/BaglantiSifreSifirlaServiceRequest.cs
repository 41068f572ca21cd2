/*
 * Carries a reset GUID, its validity time and the new password entered twice. Every property has
 * Ignore, so any property left null is absent from the JSON rather than written as null.
 */
using Newtonsoft.Json;
using System;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class BaglantiSifreSifirlaServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        [JsonProperty(PropertyName = "ResetPasswordGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string ResetPasswordGUID { get; set; }
        /// <summary>
        /// The validity time is a nullable DateTime, so a missing time is dropped from the payload.
        /// When a time is present, its text form follows the serializer's date settings.
        /// </summary>
        [JsonProperty(PropertyName = "ResetPasswordGUIDValidDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ResetPasswordGUIDValidDate { get; set; }
        [JsonProperty(PropertyName = "YeniSifre", NullValueHandling = NullValueHandling.Ignore)]
        public string YeniSifre { get; set; }
        [JsonProperty(PropertyName = "YeniSifreTekrar", NullValueHandling = NullValueHandling.Ignore)]
        public string YeniSifreTekrar { get; set; }
    }
}
