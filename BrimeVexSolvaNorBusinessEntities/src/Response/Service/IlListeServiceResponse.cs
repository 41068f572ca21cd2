/*
 * Wraps a list of ListItem entries under the JSON key IlListe. Newtonsoft.Json leaves the list out
 * when it is null on write and skips a JSON null on read.
 */
using CYSANOR.PortableCore.ResponseEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class IlListeServiceResponse
    {
        [JsonProperty(PropertyName = "IlListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<ListItem> IlListe { get; set; }
    }
}
