/*
 * Returns a SatisGUID, a ResultCode string, a RawResponse3D string and a nested
 * SatisDetayServiceResponse, which is null when absent.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class SatisKaydetServiceResponse
    {
        public string SatisGUID { get; set; }
        public string ResultCode { get; set; }
        public string RawResponse3D { get; set; }

        public SatisDetayServiceResponse SatisDetayServiceResp { get; set; }
    }
}
