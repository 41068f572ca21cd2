/*
 * Fetches one product category, carrying both a KategoriGUID and a FriendlyURL.
 */
using Newtonsoft.Json;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class UrunKategoriDetayServiceRequest : BaseServiceRequest
    {
        public string KategoriGUID { get; set; }
        public string FriendlyURL { get; set; }
    }
}
