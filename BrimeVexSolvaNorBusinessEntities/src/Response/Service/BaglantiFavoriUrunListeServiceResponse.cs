/*
 * Wraps a count, a string and a list of BaglantiFavoriUrunListeRowServiceResponse. [Serializable]
 * lets formatters that require the attribute accept this type, and the list is left out of JSON
 * when null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    [Serializable]
    public class BaglantiFavoriUrunListeServiceResponse
    {
        public int ToplamKayitSayisi { get; set; }
        public string PlaceholderResim { get; set; }

        [JsonProperty(PropertyName = "FavoriUrunListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<BaglantiFavoriUrunListeRowServiceResponse> FavoriUrunListe { get; set; }
    }
}
