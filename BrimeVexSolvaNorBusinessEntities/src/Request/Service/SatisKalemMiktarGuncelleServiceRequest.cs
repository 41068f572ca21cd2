/*
 * Updates a sale line's quantity. Miktar is a string here, not a decimal as in
 * SatisKalemEkleGuncelleServiceRequest.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class SatisKalemMiktarGuncelleServiceRequest : BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string SatisKalemGUID { get; set; }
        public string UrunGUID { get; set; }
        public string Miktar { get; set; }
    }
}
