/*
 * Adds or updates a named day, with a description, for a Baglanti. The day is given as separate
 * day and month numbers rather than a full date. A null GUID or text field is left out of the
 * JSON.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class BaglantiOnemliGunEkleGuncelleServiceRequest : BaseServiceRequest
    {
        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        [JsonProperty(PropertyName = "BaglantiGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BaglantiGUID { get; set; }
        [JsonProperty(PropertyName = "Adi", NullValueHandling = NullValueHandling.Ignore)]
        public string Adi { get; set; }
        [JsonProperty(PropertyName = "Aciklama", NullValueHandling = NullValueHandling.Ignore)]
        public string Aciklama { get; set; }
        /// <summary>
        /// Gun and Ay are int, so Ignore never omits them and an unset value goes out as 0. No day
        /// or month range check happens in this class.
        /// </summary>
        [JsonProperty(PropertyName = "Gun", NullValueHandling = NullValueHandling.Ignore)]
        public int Gun { get; set; }
        [JsonProperty(PropertyName = "Ay", NullValueHandling = NullValueHandling.Ignore)]
        public int Ay { get; set; }
    }
}
