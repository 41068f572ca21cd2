/*
 * Extends BaseServiceRequest with eight strings, among them separate Sifre and SifreTekrar values,
 * plus three bool flags that read false when unset. Nothing in the class compares Sifre with
 * SifreTekrar.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
   public class BaglantiKaydetServiceRequest: BaseServiceRequest
    {
        public string BaglantiGUID { get; set; }
        public string Adi { get; set; }
        public string KullaniciAdi { get; set; }
        public string Sifre { get; set; }
        public string SifreTekrar { get; set; }
        public string EPosta { get; set; }
        public string Telefon { get; set; }
        public bool UyeliksizGiris { get; set; }
        public bool UyelikBilgileriGirildi { get; set; }
        public bool KampanyaveDuyuruBildirimOnay { get; set; }
        public string NonUserGUID { get; set; }
    }
}
