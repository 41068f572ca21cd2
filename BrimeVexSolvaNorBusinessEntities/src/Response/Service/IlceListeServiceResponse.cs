/*
 * Wraps a list of ListItem entries under the JSON key IlceListe. Newtonsoft.Json leaves the list
 * out when it is null on write and skips a JSON null on read.
 */
using CYSANOR.PortableCore.ResponseEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class IlceListeServiceResponse
    {
        [JsonProperty(PropertyName = "IlceListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<ListItem> IlceListe { get; set; }
    }
}
