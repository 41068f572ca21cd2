/*
 * Binds one row of GUID and Adi strings and an integer UrunSayi through explicit JSON names; null
 * strings are omitted on output, and a null UrunSayi is skipped and reads 0.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class UrunMarkaListeRowServiceResponse
    {
        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID { get; set; }
        [JsonProperty(PropertyName = "Adi", NullValueHandling = NullValueHandling.Ignore)]
        public string Adi { get; set; }
        [JsonProperty(PropertyName = "UrunSayi", NullValueHandling = NullValueHandling.Ignore)]
        public int UrunSayi { get; set; }
    }
}
