/*
 * Covers the phone's jobs before and around login: server settings, sign-in checks, terminal
 * login, forgotten password, four-step registration, logout and text language. A second group runs
 * against servers started with extra arguments, one with two-second tokens and one demanding a
 * newer app. Screen text comes back from the PhoneUser calls, and server.Output and the phone's
 * data folder are read directly where the test needs them.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using Phone;
using Xunit;

/// <summary>
/// The jobs before and around login (issue 7), each done on a phone as a user does it.
/// </summary>
public class LoginJobTests : IClassFixture<ErpServerFixture>
{
    readonly ErpServerFixture server;

    public LoginJobTests(ErpServerFixture server)
    {
        this.server = server;
    }

    [Fact]
    public void SettingsTakeTheAppTypeAndShowTheServersLogoAndForgotPassword()
    {
        using var user = new PhoneUser();
        // Saving with the address typed as shown is expected to raise the missing-address alert.
        user.Type("placeholder \"Sunucu Adresi:\"", "\"\"");
        Assert.Contains("Alert \"Sunucu adresi bilgisi girilmelidir\"", user.Tap("Button \"KAYDET\""));
        user.Answer("Tamam");

        // Connecting as a terminal app should show the logo fetched from the server's own address
        // and a code field in place of the e-mail field.
        var screen = user.Connect(server.Address, "Terminal");
        Assert.Contains("Image \"" + server.Address + "/assets/img/logo.png\"", screen);
        Assert.Contains("Label \"Terminal\"", screen);
        Assert.Contains("placeholder \"Kod\"", screen);
        Assert.Contains("Button \"Şifremi Unuttum\"", screen);

        // Quitting and starting a fresh host on the same data folder shows that the app type was
        // stored there and not only in memory.
        user.Do("quit");
        var restarted = PhoneHost.Start(user.DataFolder);
        screen = restarted("screen");
        restarted("quit");
        Assert.Contains("Label \"Terminal\"", screen);
        Assert.Contains("placeholder \"Kod\"", screen);
    }

    [Fact]
    public void LoginChecksItsFieldsAndTheServersAnswer()
    {
        using var user = new PhoneUser();
        user.Connect(server.Address);
        // The empty-field alert comes from the phone. The wrong-password alert carries the
        // server's answer, and dismissing it leaves the user on Login.
        Assert.Contains("Alert \"Giriş bilgileri boş bırakılamaz\"", user.Tap("Button \"GİRİŞ\""));
        user.Answer("Tamam");
        user.Type("placeholder \"E-posta Adresi veya Telefon\"", "ayse.demir@example.com");
        user.Type("placeholder \"Şifre\"", "yanlis");
        Assert.Contains("Alert \"E-posta/telefon veya şifre hatalı.\"", user.Tap("Button \"GİRİŞ\""));
        Assert.StartsWith("== Login ==", user.Answer("Tamam"));

        var screen = user.LogIn(server.Address);
        Assert.StartsWith("== Dashboard", screen);
        Assert.Contains("placeholder \"Talebin kısa başlığı\"", screen);
    }

    [Fact]
    public void ATerminalLogsInWithCodeAndPin()
    {
        using var user = new PhoneUser();
        // A terminal logs in with its code and PIN. A screen with no Alert means the server
        // accepted them.
        var screen = user.LogIn(server.Address, "TRM01", "4826", "Terminal");
        Assert.Contains("Button \"\\uf0c9\"", screen);
        Assert.DoesNotContain("Alert", screen);
    }

    [Fact]
    public void ForgotPasswordNeedsAUserNameAndShowsTheServersMessage()
    {
        using var user = new PhoneUser();
        user.Connect(server.Address);
        user.Tap("Button \"Şifremi Unuttum\"");
        Assert.Contains("Alert \"E-posta alanı boş bırakılamaz\"", user.Tap("Button \"Şifre Sıfırla\""));
        user.Answer("Tamam");
        user.Type("placeholder \"E-posta Adresi\"", "yok@example.com");
        Assert.Contains("Alert \"yok@example.com ile kayıtlı bir kullanıcı bulunamadı.\"", user.Tap("Button \"Şifre Sıfırla\""));
    }

    [Fact]
    public void ACustomerRegistersInFourStepsAndLogsIn()
    {
        using var user = new PhoneUser();
        user.Connect(server.Address);
        user.Tap("Button \"Hesap Oluştur\"");
        user.Type("placeholder \"T.C. Kimlik No\"", "10000000146");
        // The ID number step answers with a masked e-mail address for the person found.
        Assert.Contains("Label \"m***@example.com\"", user.Tap("Button \"Devam\""));
        user.Type("placeholder \"E-posta Adresi\"", "mert.yilmaz@example.com");
        user.Tap("Button \"Kod Gönder\"");
        user.Answer("Tamam");
        // The code is the last word of the newest mail line for that address. Null lines are
        // skipped before StartsWith is called.
        var mail = server.Output.Last(line => line != null && line.StartsWith("Mail to mert.yilmaz@example.com"));
        user.Type("placeholder \"Doğrulama Kodu\"", mail.Split(' ').Last());
        user.Tap("Button \"Doğrula\"");
        user.Answer("Tamam");
        user.Type("placeholder \"Şifre\"", "Yeni.123");
        user.Type("placeholder \"Şifre (Tekrar)\"", "Yeni.124");
        // Mismatched passwords are refused, and the second Kaydet succeeds only after the repeat
        // field is corrected.
        Assert.Contains("Alert \"Şifreler uyuşmuyor\"", user.Tap("Button \"Kaydet\""));
        user.Answer("Tamam");
        user.Type("placeholder \"Şifre (Tekrar)\"", "Yeni.123");
        Assert.Contains("Alert \"Kaydınız tamamlandı.", user.Tap("Button \"Kaydet\""));
        user.Answer("Tamam");

        user.Type("placeholder \"E-posta Adresi veya Telefon\"", "mert.yilmaz@example.com");
        user.Type("placeholder \"Şifre\"", "Yeni.123");
        Assert.DoesNotContain("== Login", user.Tap("Button \"GİRİŞ\""));
    }

    [Fact]
    public void LogoutReturnsToLoginAndForgetsTheStoredCredentials()
    {
        using var user = new PhoneUser();
        user.LogIn(server.Address);
        var storage = Path.Combine(user.DataFolder, "secure-storage.txt");
        // While logged in, the storage file is expected to hold the Base64 of the text Password
        // followed by a space. After logout it must not.
        var password = Convert.ToBase64String(Encoding.UTF8.GetBytes("Password")) + " ";
        Assert.Contains(password, File.ReadAllText(storage));
        user.Tap("Button \"\\uf0c9\"");
        var screen = user.Tap("\"Çıkış\"");
        Assert.StartsWith("== Login ==", screen);
        Assert.Contains("Button \"GİRİŞ\"", screen);
        Assert.DoesNotContain(password, File.ReadAllText(storage));
    }

    [Fact]
    public void TextsFollowTheDeviceBeforeLoginAndTheUserAfter()
    {
        // The device culture decides the texts before login, giving SAVE. After login the menu's
        // German logout text shows that the user's setting wins.
        using var user = new PhoneUser("en-US");
        Assert.Contains("Button \"SAVE\"", user.Screen);
        user.LogIn(server.Address, "hans.weber@example.com");
        Assert.Contains("\"Abmelden\"", user.Tap("Button \"\\uf0c9\""));
    }
}

/// <summary>
/// A server whose tokens last two seconds.
/// </summary>
public sealed class ShortTokenServer : ErpServerFixture
{
    /// <summary>
    /// The pair of arguments goes to the base fixture, which starts the server with tokens that
    /// expire after two seconds.
    /// </summary>
    public ShortTokenServer() : base("--TokenLifetimeSeconds", "2")
    {
    }
}

/// <summary>
/// A server that needs a newer app than the phone's.
/// </summary>
public sealed class NewVersionServer : ErpServerFixture
{
    /// <summary>
    /// The server is started with 2.0 as the lowest app version it accepts.
    /// </summary>
    public NewVersionServer() : base("--MinimumAppVersion", "2.0")
    {
    }
}

/// <summary>
/// The login jobs that a server's settings bring about.
/// </summary>
public class ServerSettingJobTests : IClassFixture<ShortTokenServer>, IClassFixture<NewVersionServer>
{
    readonly ShortTokenServer shortTokenServer;
    readonly NewVersionServer newVersionServer;

    public ServerSettingJobTests(ShortTokenServer shortTokenServer, NewVersionServer newVersionServer)
    {
        this.shortTokenServer = shortTokenServer;
        this.newVersionServer = newVersionServer;
    }

    [Fact]
    public void APageOpenedAfterTheTokenExpiredLogsInAgainSilently()
    {
        using var user = new PhoneUser();
        user.LogIn(shortTokenServer.Address);
        // Waiting three seconds outlasts the two-second token. The page must still open with no
        // alert, which means the app logged in again by itself.
        user.Do("wait 3");
        user.Tap("Button \"\\uf0c9\"");
        var screen = user.Tap("Stok Listesi\"");
        Assert.Contains("\"Etiket\"", screen);
        Assert.DoesNotContain("Alert", screen);

        // A second expiry is checked on a filter chip tap, so requests made inside a page also
        // renew the token.
        user.Do("wait 3");
        screen = user.Tap("StackLayout \"\\uf111 Vidalar\"");
        Assert.Contains("Label \"Vida M8\"", screen);
        Assert.DoesNotContain("Label \"Somun M8\"", screen);
        Assert.DoesNotContain("Alert", screen);
    }

    [Fact]
    public void AnOldAppIsOfferedTheNewVersionsDownload()
    {
        using var user = new PhoneUser();
        // Logging in to a server that wants version 2.0 shows the new-version alert, and İndir
        // opens the download link.
        var screen = user.LogIn(newVersionServer.Address);
        Assert.Contains("Alert \"Yeni sürüm\"", screen);
        Assert.Contains("! opened: https://apps.erp-server.example/onescreen.apk", user.Answer("İndir"));
    }
}
