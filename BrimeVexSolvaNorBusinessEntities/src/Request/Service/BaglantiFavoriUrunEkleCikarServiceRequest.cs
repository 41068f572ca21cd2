/*
 * Extends BaseServiceRequest with BaglantiGUID, UrunGUID and an Islem string, none of them
 * attributed.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
   public class BaglantiFavoriUrunEkleCikarServiceRequest: BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string UrunGUID { get; set; }
        public string Islem { get; set; }
    }
}
