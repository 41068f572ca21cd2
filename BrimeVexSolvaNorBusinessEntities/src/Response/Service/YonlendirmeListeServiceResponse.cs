/*
 * Wraps YonlendirmeListe rows; with no attributes, JSON uses the property name as it stands.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service {
    public class YonlendirmeListeServiceResponse {
        public List<YonlendirmeListeRowServiceResponse> YonlendirmeListe { get; set; }
    }
}
