/*
 * Wraps a list of entries, each with a GUID, name, description, and a day and month but no year.
 * The list and the string fields drop out of the JSON when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiOnemliGunListeServiceResponse
    {
        /// <summary>
        /// A null list removes the key entirely rather than writing null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<BaglantiOnemliGunListeRowServiceResponse> BaglantiOnemliGunListe { get; set; }
    }

    public class BaglantiOnemliGunListeRowServiceResponse {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Adi { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Aciklama { get; set; }
        /// <summary>
        /// Day and month are ints and always written, as 0 when unset; nothing here checks their
        /// ranges.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int Gun { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int Ay { get; set; }
    }
}
