/*
 * Response carrying a record's GUID, Adi and Aciklama strings and its Gun and Ay numbers.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiOnemliGunEkleGuncelleServiceResponse
    {
        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        [JsonProperty(PropertyName = "Adi", NullValueHandling = NullValueHandling.Ignore)]
        public string Adi { get; set; }
        [JsonProperty(PropertyName = "Aciklama", NullValueHandling = NullValueHandling.Ignore)]
        public string Aciklama { get; set; }
        /// <summary>
        /// Gun and Ay are plain ints and never null, so the Ignore setting has no effect and 0 is
        /// written when they are unset.
        /// </summary>
        [JsonProperty(PropertyName = "Gun", NullValueHandling = NullValueHandling.Ignore)]
        public int Gun { get; set; }
        [JsonProperty(PropertyName = "Ay", NullValueHandling = NullValueHandling.Ignore)]
        public int Ay { get; set; }

    }
}
