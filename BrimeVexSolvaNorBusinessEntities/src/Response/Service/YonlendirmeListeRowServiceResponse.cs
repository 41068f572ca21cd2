/*
 * One row of three strings, OldURL, NewURL and TypeCode, with no JSON attributes.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service {
    public class YonlendirmeListeRowServiceResponse {
        public string OldURL { get; set; }

        public string NewURL { get; set; }

        public string TypeCode { get; set; }
    }
}
