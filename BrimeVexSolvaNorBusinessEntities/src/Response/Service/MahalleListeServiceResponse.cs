/*
 * Wraps a list of ListItem entries under the JSON key MahalleListe. Newtonsoft.Json leaves the
 * list out when it is null on write and skips a JSON null on read.
 */
using CYSANOR.PortableCore.ResponseEntities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class MahalleListeServiceResponse
    {
        [JsonProperty(PropertyName = "MahalleListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<ListItem> MahalleListe { get; set; }
    }
}
