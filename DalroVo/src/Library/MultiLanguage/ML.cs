/*
 * Serves localized UI texts from one static table keyed by page and control name, such as
 * "Login_btnLogin". Init fills the table with built-in Login and Global texts, and UpdateML
 * replaces the whole table with rows from a MLKontrolResponse. GetText works out the language
 * through GetLang, finds the row and passes it to GetObjText, which reads a Yazi_XX property by
 * reflection, falling back to English and then Turkish. GetText, RemoveKey and UpdateML share
 * LockVar, and GetCultureInfo turns the same language code into a CultureInfo.
 */
using DalroVo.Business;
using CYSANOR.Core.Library;
using CYSANOR.PortableCore.ResponseEntities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace DalroVo.Library.MultiLanguage
{
    public class ML
    {
        /// <summary>
        /// Keys are Sayfa + "_" + Kontrol, the same join GetText builds for its lookups, and each
        /// value is the row whose Yazi_XX properties hold the texts.
        /// </summary>
        private static readonly Dictionary<string, MLKontrolRowResponse> dictML = new Dictionary<string, MLKontrolRowResponse>();
        /// <summary>
        /// GetText, RemoveKey and UpdateML take this lock around dictML; Monitor locks are
        /// reentrant, so RemoveKey can take it again while GetText already holds it.
        /// </summary>
        private static object LockVar = new object();

        /// <summary>
        /// Clears the table and loads the built-in texts. Dictionary.Add throws ArgumentException
        /// on a repeated key, so each new line needs a unique Page_Control key. A later UpdateML
        /// call discards all of these entries.
        /// </summary>
        public static void Init()
        {
            dictML.Clear();
            dictML.Add("Login_txtEMail", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "txtEMail", Yazi_TR = "E-posta Adresi veya Telefon", Yazi_EN = "E-mail Address or Phone Number", Yazi_DE = "E-Mail-Adresse oder Telefonnummer" });
            dictML.Add("Login_lblLoginH", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "lblLoginH", Yazi_TR = "Giriş", Yazi_EN = "Login", Yazi_DE = "Anmeldung" });
            dictML.Add("Login_lblTerminalH", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "lblTerminalH", Yazi_TR = "Terminal", Yazi_EN = "Terminal", Yazi_DE = "Terminal" });
            dictML.Add("Login_txtPassword", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "txtPassword", Yazi_TR = "Şifre", Yazi_EN = "Password", Yazi_DE = "Passwort" });
            dictML.Add("Login_btnLogin", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "btnLogin", Yazi_TR = "GİRİŞ", Yazi_EN = "LOGIN", Yazi_DE = "ANMELDUNG" });
            dictML.Add("Login_btnRegister", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "btnRegister", Yazi_TR = "Hesap Oluştur", Yazi_EN = "Create Account", Yazi_DE = "Benutzerkonto erstellen" });
            // Some Yazi_DE values hold English text; GetObjText returns them as they are, because
            // only an empty value triggers its fallback.
            dictML.Add("Login_btnForgotPassword", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "btnForgotPassword", Yazi_TR = "Şifremi Unuttum", Yazi_EN = "Forgot Password", Yazi_DE = "Forgot Password" });
            dictML.Add("Login_txtForgotPasswordUserName", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "txtForgotPasswordUserName", Yazi_TR = "E-posta Adresi", Yazi_EN = "E-mail Address", Yazi_DE = "E-mail Address" });
            dictML.Add("Login_btnForgotPasswordSubmit", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "btnForgotPasswordSubmit", Yazi_TR = "Şifre Sıfırla", Yazi_EN = "Reset Password", Yazi_DE = "Reset Password" });
            dictML.Add("Login_btnLoginBack", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "btnLoginBack", Yazi_TR = "Giriş sayfasına dön", Yazi_EN = "Go back to login", Yazi_DE = "Go back to login" });
            dictML.Add("Login_lblBaseUrlH", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "lblBaseUrlH", Yazi_TR = "Sunucu Adresi:", Yazi_EN = "Server Address:", Yazi_DE = "Serveradresse" });
            dictML.Add("Login_lblAppType", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "lblAppType", Yazi_TR = "Uygulama:", Yazi_EN = "Application:", Yazi_DE = "Applikation:" });
            dictML.Add("Login_lblSettingBaseUrl", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "lblSettingBaseUrl", Yazi_TR = "Sunucu Adresi:", Yazi_EN = "Server Address:", Yazi_DE = "Serveradresse" });
            dictML.Add("Login_txtSettingBaseUrl", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "txtSettingBaseUrl", Yazi_TR = "Sunucu Adresi:", Yazi_EN = "Server Address:", Yazi_DE = "Serveradresse" });
            dictML.Add("Login_btnSettingsCancel", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "btnSettingsCancel", Yazi_TR = "İPTAL", Yazi_EN = "CANCEL", Yazi_DE = "STORNIEREN" });
            dictML.Add("Login_btnSettingsSave", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "btnSettingsSave", Yazi_TR = "KAYDET", Yazi_EN = "SAVE", Yazi_DE = "AKTUALISIEREN" });
            dictML.Add("Login_Versiyon", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "Versiyon", Yazi_TR = "Versiyon", Yazi_EN = "Version", Yazi_DE = "Version" });
            dictML.Add("Login_Secin", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "Secin", Yazi_TR = "Seçin", Yazi_EN = "Choose", Yazi_DE = "Auswählen" });
            dictML.Add("Login_Kod", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "Kod", Yazi_TR = "Kod", Yazi_EN = "Code", Yazi_DE = "Kode" });
            dictML.Add("Login_PIN", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "PIN", Yazi_TR = "PIN", Yazi_EN = "PIN", Yazi_DE = "PIN" });
            dictML.Add("Login_EMailAddress", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "EMailAddress", Yazi_TR = "E-posta Adresi veya Telefon", Yazi_EN = "E-mail Address or Phone Number", Yazi_DE = "E-Mail-Adresse oder Telefonnummer" });
            dictML.Add("Login_Password", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "Password", Yazi_TR = "Şifre", Yazi_EN = "Password", Yazi_DE = "Passwort" });
            dictML.Add("Login_ServerInfoRequired", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "ServerInfoRequired", Yazi_TR = "Sunucu adresi bilgisi girilmelidir", Yazi_EN = "Server address required", Yazi_DE = "Serveradresse erforderlich" });
            dictML.Add("Login_CannotAccessServer", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "CannotAccessServer", Yazi_TR = "Girdiğiniz sunucu adresine erişilemiyor.", Yazi_EN = "Could not connect to server", Yazi_DE = "Could not connect to server" });
            dictML.Add("Login_Tamam", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "Tamam", Yazi_TR = "Tamam", Yazi_EN = "OK", Yazi_DE = "OK" });
            dictML.Add("Login_LoginInfoRequired", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "LoginInfoRequired", Yazi_TR = "Giriş bilgileri boş bırakılamaz", Yazi_EN = "Login info is required", Yazi_DE = "Anmeldeinformationen sind erforderlich" });
            dictML.Add("Login_PasswordsDoNotMatch", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "PasswordsDoNotMatch", Yazi_TR = "Şifreler uyuşmuyor", Yazi_EN = "Passwords do not match", Yazi_DE = "Passwörter stimmen nicht überein" });
            dictML.Add("Login_ForgotPasswordInfoRequired", new MLKontrolRowResponse() { Sayfa = "Login", Kontrol = "ForgotPasswordInfoRequired", Yazi_TR = "E-posta alanı boş bırakılamaz", Yazi_EN = "E-mail field is required", Yazi_DE = "E-mail field is required" });


            // The one-argument GetText overload reads these Global entries.
            dictML.Add("Global_Evet", new MLKontrolRowResponse() { Sayfa = "Global", Kontrol = "Evet", Yazi_TR = "Evet", Yazi_EN = "Yes", Yazi_DE = "Ja" });
            dictML.Add("Global_Iptal", new MLKontrolRowResponse() { Sayfa = "Global", Kontrol = "Iptal", Yazi_TR = "İptal", Yazi_EN = "Cancel", Yazi_DE = "Stornieren" });
            dictML.Add("Global_Ok", new MLKontrolRowResponse() { Sayfa = "Global", Kontrol = "Ok", Yazi_TR = "Tamam", Yazi_EN = "OK", Yazi_DE = "OK" });
            dictML.Add("Global_Indir", new MLKontrolRowResponse() { Sayfa = "Global", Kontrol = "Indir", Yazi_TR = "İndir", Yazi_EN = "Download", Yazi_DE = "Download" });
            dictML.Add("Global_IstekGondermeHata", new MLKontrolRowResponse() { Sayfa = "Global", Kontrol = "IstekGondermeHata", Yazi_TR = "İstek gönderilirken hata oluştu", Yazi_EN = "Error while sending request", Yazi_DE = "Error while sending request" });

        }



        /// <summary>
        /// A logged-in user's non-empty Language is returned with its case unchanged. With no
        /// UserInfo, the current UI culture's two-letter name is returned in upper case. A UserInfo
        /// with an empty Language gives "TR".
        /// </summary>
        public static string GetLang()
        {
            if (UserManagement.UserInfo != null)
            {
                if (!string.IsNullOrEmpty(UserManagement.UserInfo.Language))
                {
                    return UserManagement.UserInfo.Language;
                }
            }
            else
            {
                // Example: with no UserInfo and an en-US UI culture, "en" is upper-cased to "EN".
                return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();
            }
            return "TR";
        }

        /// <summary>
        /// Reads from the Global page, so GetText("Evet") looks up "Global_Evet".
        /// </summary>
        public static string GetText(string Code, bool UseCodeIfNotFound = false)
        {
            return GetText("Global", Code, UseCodeIfNotFound);
        }

        /// <summary>
        /// The language is read again through GetLang on every call, so a change to the user's
        /// Language takes effect at once.
        /// </summary>
        public static string GetText(string Page, string Code, bool UseCodeIfNotFound = false)
        {
            return GetText(Page, Code, GetLang(), UseCodeIfNotFound);
        }




        /// <summary>
        /// Builds the key, e.g. Page "Login" and Code "btnLogin" give "Login_btnLogin", then reads
        /// the row's Yazi text for Lang. A missing key, a null row and an empty text all end the
        /// same way: Code when UseCodeIfNotFound is true, otherwise an empty string.
        /// </summary>
        public static string GetText(string Page, string Code, string Lang, bool UseCodeIfNotFound = false)
        {
            string key = Page + "_" + Code;
            // Read under the lock that UpdateML and RemoveKey take, so a lookup never meets a
            // half-cleared set.
            lock (LockVar)
            {
                if (dictML.ContainsKey(key))
                {
                    MLKontrolRowResponse mLKontrolRowResponse = dictML[key];
                    // A key that maps to null stays in the table and is treated as not found.
                    if (mLKontrolRowResponse != null)
                    {
                        // Example: with Lang "DE", the Login_btnRegister row yields its Yazi_DE,
                        // "Benutzerkonto erstellen".
                        string TextMLResult = GetObjText(mLKontrolRowResponse, "Yazi", Lang);
                        if (string.IsNullOrEmpty(TextMLResult))
                        {
                            // An entry whose lookup yields no text in the requested language,
                            // English or Turkish is dropped, and this call and later ones go on to
                            // the not-found path below.
                            RemoveKey(key);
                        }
                        else
                        {
                            return TextMLResult;
                        }
                    }
                }
            }

            if (UseCodeIfNotFound)
            {
                return Code;
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// Checks ContainsKey before locking and again under the lock, so a key that is already
        /// gone is skipped. Called from inside GetText's lock, it enters the same Monitor again.
        /// </summary>
        private static void RemoveKey(string key)
        {
            if (dictML.ContainsKey(key))
            {
                lock (LockVar)
                {
                    if (dictML.ContainsKey(key))
                    {
                        dictML.Remove(key);
                    }
                }
            }
        }


        /// <summary>
        /// Builds the property name by appending "_" and Language, or "_" and GetLang() when
        /// Language is null or empty, unless property already ends with that suffix. So "Yazi" with
        /// "EN" becomes "Yazi_EN", and "Yazi_EN" with "EN" stays as it is. If the value read is
        /// empty, it tries property_EN and then property_TR, skipping any the object lacks.
        /// </summary>
        public static string GetObjText(object obj, string property, string Language = null)
        {
            string propertyWithLang = property;
            if (!string.IsNullOrEmpty(Language))
            {
                if (!property.EndsWith("_" + Language))
                {
                    propertyWithLang = propertyWithLang + "_" + Language;
                }
            }
            else if (!property.EndsWith("_" + GetLang()))
            {
                propertyWithLang = propertyWithLang + "_" + GetLang();
            }
            // Example: a request for "FR" on an object without Yazi_FR reads Yazi_TR here. The
            // object must therefore have property_TR, because this fallback reads it without a
            // further check.
            if (obj.GetPropertyInfo(propertyWithLang) == null)
            {
                propertyWithLang = property + "_TR";
            }
            string ret = GetPropertyValue(obj, propertyWithLang);
            // Empty covers both null and ""; any non-empty value, even one copied from another
            // language, stops the fallback.
            if (string.IsNullOrEmpty(ret))
            {
                if (obj.GetPropertyInfo(property + "_EN") != null)
                {
                    ret = GetPropertyValue(obj, property + "_EN");
                }
                if (string.IsNullOrEmpty(ret) && obj.GetPropertyInfo(property + "_TR") != null)
                {
                    ret = GetPropertyValue(obj, property + "_TR");
                }
            }
            return ret;
        }



        /// <summary>
        /// Compares GetLang() with case-sensitive ==, so a lowercase user Language such as "de"
        /// does not match and gets the default tr-TR, as does any code not listed here.
        /// </summary>
        public static CultureInfo GetCultureInfo()
        {
            if (GetLang() == "TR")
                return CultureInfo.GetCultureInfo("tr-TR");
            if (GetLang() == "EN")
                return CultureInfo.GetCultureInfo("en-US");
            if (GetLang() == "DE")
                return CultureInfo.GetCultureInfo("de-DE");
            if (GetLang() == "FR")
                return CultureInfo.GetCultureInfo("fr-FR");
            if (GetLang() == "RU")
                return CultureInfo.GetCultureInfo("ru-RU");
            // AR and ES map to neutral cultures, not region-specific ones.
            if (GetLang() == "AR")
                return CultureInfo.GetCultureInfo("Ar");
            if (GetLang() == "ES")
                return CultureInfo.GetCultureInfo("es");

            return CultureInfo.GetCultureInfo("tr-TR");
        }


        /// <summary>
        /// Reads a public instance property by reflection and casts it to string. A missing
        /// property makes GetProperty return null, so the call throws NullReferenceException; a
        /// non-string property throws InvalidCastException.
        /// </summary>
        private static string GetPropertyValue(object obj, string propertyWithLang)
        {
            return (string)obj.GetType().GetProperty(propertyWithLang).GetValue(obj, null);
        }

        /// <summary>
        /// Clears and reloads in a single locked step, so GetText never sees old and new rows
        /// together. The clear comes first, so a null response or a null Liste leaves the table
        /// empty and drops Init's built-in texts. When two rows share a Sayfa_Kontrol key, the
        /// first one is kept and the later ones are ignored.
        /// </summary>
        public static void UpdateML(MLKontrolResponse mLKontrolResponse)
        {
            lock (LockVar)
            {
                dictML.Clear();
                if (mLKontrolResponse != null && mLKontrolResponse.Liste != null)
                {
                    for (int i = 0; i < mLKontrolResponse.Liste.Count; i++)
                    {
                        if (!dictML.ContainsKey(mLKontrolResponse.Liste[i].Sayfa + "_" + mLKontrolResponse.Liste[i].Kontrol))
                        {
                            dictML.Add(mLKontrolResponse.Liste[i].Sayfa + "_" + mLKontrolResponse.Liste[i].Kontrol, mLKontrolResponse.Liste[i]);
                        }
                    }
                }
            }
        }


    }
}
