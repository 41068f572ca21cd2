/*
 * Request for sales invoicing details, placed in the Response namespace and reusing
 * SatisKalemResponse rows for its sales lines; invoicing type and payment method are optional.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SatisFaturalandirmaBilgisiRequest
    {
        public bool EklemeModu { get; set; }
        public string SatisID { get; set; }
        public string PlanlananSevkTarihi { get; set; }
        public int? FaturalandirmaTipiID { get; set; }
        public int? OdemeYontemiID { get; set; }
        public List<SatisKalemResponse> SatisKalemListe { get; set; }
    }
}
