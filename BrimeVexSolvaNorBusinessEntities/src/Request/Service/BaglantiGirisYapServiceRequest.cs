/*
 * Extends BaseServiceRequest with KullaniciAdi and Sifre strings, a NonUserGUID, an AccessToken
 * and a WebSiteLogin flag. WebSiteLastLoginDate is a DateTime, so it holds DateTime.MinValue when
 * unset.
 */
using System;

namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
   public class BaglantiGirisYapServiceRequest: BaseServiceRequest
    {
        public string KullaniciAdi { get; set; }
        public string Sifre { get; set; }
        public string NonUserGUID { get; set; }

        public string AccessToken { get; set; }
        public bool WebSiteLogin { get; set; }
        public DateTime WebSiteLastLoginDate { get; set; }
    }
}
