/*
 * Response carrying a GUID, a ResetPasswordGUID and a validity date for that value; each is
 * omitted from the JSON when null.
 */
using System;
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiSifremiUnuttumServiceResponse
    {
        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        [JsonProperty(PropertyName = "ResetPasswordGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string ResetPasswordGUID { get; set; }
        /// <summary>
        /// A nullable DateTime, so an unset date drops the key instead of writing
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "ResetPasswordGUIDValidDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ResetPasswordGUIDValidDate { get; set; }


    }
}
