/*
 * Carries site-wide settings as flat properties: social links, Google and Facebook tag and
 * tracking snippets, login switches and Mailchimp identifiers. No JsonProperty attributes are
 * used, so Newtonsoft.Json maps each member by its own name.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class SiteAyarlariGetirResponse
    {
        public string DefaultSiteName { get; set; }
        public string FacebookURL { get; set; }
        public string TwitterURL { get; set; }
        public string InstagramURL { get; set; }
        public string LinkedinURL { get; set; }
        public string YoutubeURL { get; set; }
        public string PinterestURL { get; set; }
        public string GoogleRecaptchaPublicKey { get; set; }
        public string GoogleRecaptchaPrivateKey { get; set; }
        /// <summary>
        /// GoogleTagManagerHeadCode, GoogleTagManagerContainerID and GoogleTagManagerBodyCode are
        /// separate strings, and this class neither combines them nor checks that they agree.
        /// </summary>
        public string GoogleTagManagerHeadCode { get; set; }
        public string GoogleTagManagerContainerID { get; set; }
        public string GoogleTagManagerBodyCode { get; set; }
        public string GoogleAnalyticsCode { get; set; }
        public string GooglePlayURL { get; set; }
        public string AppStoreURL { get; set; }
        public string FacebookPixelCode { get; set; }
        /// <summary>
        /// BlogYorumIsActive and BlogBegeniIsActive are plain bools, so a missing value reads as
        /// false.
        /// </summary>
        public bool BlogYorumIsActive { get; set; }
        public string BlogYorumTipCode { get; set; }
        public bool BlogBegeniIsActive { get; set; }

        #region Sosyal Medya/Social Network Bilgileri

        /// <summary>
        /// The login switches are bool?, so null, meaning not sent, stays distinct from false, and
        /// code that reads them must decide how to treat null.
        /// </summary>
        public bool? FacebookLoginIsActive { get; set; }
        public string FacebookAppID { get; set; }
        public string FacebookAppPublicKey { get; set; }
        public string FacebookAppLoginPermission { get; set; }

        public bool? GoogleLoginIsActive { get; set; }
        public string GoogleAppID { get; set; }
        public string GoogleAppSecretKey { get; set; }
        public string GoogleAppLoginPermission { get; set; }

        /// <summary>
        /// AppleLoginIsActive and PhoneLoginIsActive have no app ID, key or permission fields
        /// beside them, unlike the Facebook and Google switches.
        /// </summary>
        public bool? AppleLoginIsActive { get; set; }
        public bool? PhoneLoginIsActive { get; set; }

        #endregion Sosyal Medya/Social Network Bilgileri

        #region Mailchimp Bilgileri

        /// <summary>
        /// The Mailchimp values are plain strings, and none is validated as a URL or an ID here.
        /// </summary>
        public string MailchimpListManageURL { get; set; }
        public string MailchimpAccountID { get; set; }
        public string MailchimpAudienceID { get; set; }

        #endregion Mailchimp Bilgileri
    }
}
