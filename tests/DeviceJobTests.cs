/*
 * Drives the device features end to end on a phone. A PhoneUser logs in to a running server and
 * opens the example device page. The test then hands the phone photos, scans, positions,
 * permission answers and push messages through Do commands. Each test checks the screen text those
 * commands return and the lines the server prints. The class's tests share one server fixture,
 * while the splash test starts its own and logs in by typing into the login entries.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Xunit;

/// <summary>
/// The device jobs (issue 12): photos, scanning, location, splash notices, push notifications and
/// Bluetooth printing, each done on a phone, mostly on the example page "Cihaz".
/// </summary>
public class DeviceJobTests : IClassFixture<ErpServerFixture>
{
    /// <summary>
    /// The doubled backslash makes this match the escape as the screen prints it, not the character
    /// itself.
    /// </summary>
    const string Close = "Button \"\\uf00d\"";

    readonly ErpServerFixture server;

    public DeviceJobTests(ErpServerFixture server)
    {
        this.server = server;
    }

    /// <summary>
    /// Logs in and opens "Örnekler" from the side menu, then "Cihaz" in its left menu picker.
    /// </summary>
    PhoneUser Open()
    {
        var user = PhoneUser.OpenFromMenu(server.Address, "Örnekler");
        // pick takes a screen line number and the choice in quotes.
        user.Do("pick " + user.Line("TORSATRAPicker \"Örnek Sayfa\"", true) + " \"Cihaz\"");
        return user;
    }

    /// <summary>
    /// Types into the entry drawn under the label.
    /// </summary>
    static string TypeUnder(PhoneUser user, string label, string text)
    {
        // Line gives the label's screen line; the entry is drawn on the next one, so +1.
        return user.Do("type " + (user.Line("Label \"" + label + "\"") + 1) + " " + text);
    }

    [Fact]
    public void APhotoIsPostedWithItsFormAndAnUploadIsCroppedResizedAndShown()
    {
        using var user = Open();
        // A blank 100 by 80 PNG written into the phone's data folder, later handed to the camera.
        var photo = Path.Combine(user.DataFolder, "photo.png");
        using (var image = new Image<Rgb24>(100, 80))
        {
            image.SaveAsPng(photo);
        }
        TypeUnder(user, "Not", "Hasar");
        user.Tap("Fotoğrafla Gönder");
        // The photo command answers the camera with this file. The form then posts Not together
        // with the photo, whose bytes the server prints as Base64.
        Assert.Contains("toast: Not ve fotoğraf alındı: Hasar", user.Do("photo " + photo));
        server.AssertLogged("Form post /ornek-cihaz/fotolu-form: Not=Hasar, hfResponseType=Json, StreamContent=" + Convert.ToBase64String(File.ReadAllBytes(photo)));

        TypeUnder(user, "Fotoğraf Açıklaması", "Raf 3");
        user.Tap("Fotoğraf Yükle");
        user.Do("photo " + photo);
        // A second after the upload no ActivityIndicator is left running.
        Assert.DoesNotContain("ActivityIndicator running", user.Do("wait 1"));
        Assert.Contains("toast: Fotoğraf kaydedildi.", user.Tap("Fotoğrafı Kaydet"));
        // The id comes from the download URL of the image shown and must equal the hfFileUpload
        // value the save posted.
        var id = Regex.Match(user.Screen, @"Image "".+/complex-types/file-upload/download/(\w+)""").Groups[1].Value;
        Assert.Contains("Label \"Fotoğraf: Raf 3\"", user.Screen);
        user.Tap("Fotoğrafı Aç");
        // Opening the photo shows a file URL of the cropped copy; loading that file checks it was
        // resized from 100 by 80 to 64 by 48.
        var file = Regex.Match(user.Screen, @"file://(\S+cropped-photo\.png)").Groups[1].Value;
        using var uploaded = Image.Load(file);
        Assert.Equal((64, 48), (uploaded.Width, uploaded.Height));
        server.AssertLogged("Form post /ornek-cihaz/foto: hfFileUpload=" + id);
    }

    [Fact]
    public void AScanButtonReadsACodeIntoItsTextField()
    {
        using var user = Open();
        // The scan command answers the scanner, and its text lands in the entry.
        user.Tap("TORSATRAButton \"\\uf02a\"");
        Assert.Contains("TORSATRAEntry \"3f2b8c4e-6d1a-4e7b-9a5c-0d8e7f6a5b41\" placeholder \"İş numarası veya okut\"", user.Do("scan 3f2b8c4e-6d1a-4e7b-9a5c-0d8e7f6a5b41"));
    }

    [Fact]
    public void TheLocationTimerAsksConsentOnceAndSendsThePhonesPositionOnlyWhenAllowed()
    {
        // After a denied permission, a position the phone gets later is never sent, so the label
        // stays empty.
        using (var denied = Open())
        {
            denied.Tap("Konum Takibini Başlat");
            denied.Answer("Deny");
            denied.Do("location 41.0082 28.9784");
            Assert.Contains("Label \"Son konum: \"", denied.Tap("Yenile"));
        }
        using var user = Open();
        // Starting tracking asks for LocationAlways; after Allow, the phone's position reaches the
        // label on refresh.
        Assert.Contains("Permission \"LocationAlways\"", user.Tap("Konum Takibini Başlat"));
        user.Answer("Allow");
        user.Do("location 41.0082 28.9784");
        Assert.Contains("Label \"Son konum: 41.0082, 28.9784\"", user.Tap("Yenile"));
        user.Do("location 40.1956 29.0601");
        // Sixteen seconds let the timer run again: no second permission prompt appears, and the
        // new position is sent.
        Assert.DoesNotContain("Permission", user.Do("wait 16"));
        Assert.Contains("Label \"Son konum: 40.1956, 29.0601\"", user.Tap("Yenile"));
    }

    [Fact]
    public void ASplashNoticeGreetsOnceWithItsSoundAndOpensItsPage()
    {
        // A fresh server of its own; login is done by typing into the first Entry and the line
        // after it.
        using var own = new ErpServerFixture();
        using var user = new PhoneUser();
        user.Connect(own.Address);
        user.Type("Entry \"", "ayse.demir@example.com");
        user.Do("type " + (user.Line("Entry \"") + 1) + " Erp.2024");
        var screen = user.Tap("Button \"");
        // Right after login the notice is the modal on top, with its sound playing; opening its
        // page stops the sound.
        Assert.StartsWith("== MobileAppSplashNotificationView, modal ==", screen);
        Assert.Contains("Label \"\\uf0a1\"", screen);
        Assert.Contains("Label \"Cuma günü saat 14:00'te Ana Depo'da yıl sonu sayımı yapılacaktır.\"", screen);
        Assert.Contains("! sound: notification.mp3", screen);
        screen = user.Tap("Stok Listesini Aç");
        Assert.StartsWith("== Dashboard, modal ==", screen);
        Assert.Contains("Label \"Vida M8\"", screen);
        Assert.Contains("! sound stopped: notification.mp3", screen);
        user.Tap(Close);
        // After closing, 16 seconds of waiting do not bring the notice back.
        Assert.DoesNotContain("MobileAppSplashNotificationView", user.Do("wait 16"));
    }

    [Fact]
    public void APushTokenIsRegisteredAtLoginAndATappedNotificationOpensItsPage()
    {
        string register = "POST " + server.Address + "/mobile-register-push-notification-token";
        // Registrations already logged by earlier tests on the shared server are counted first, so
        // only a new one passes. The loop waits at most 50 × 100 ms.
        int before = server.Output.Count(l => l != null && l.Contains(register));
        using var user = new PhoneUser();
        user.LogIn(server.Address);
        for (int i = 0; i < 50 && server.Output.Count(l => l != null && l.Contains(register)) == before; i++)
        {
            Thread.Sleep(100);
        }
        Assert.True(server.Output.Count(l => l != null && l.Contains(register)) > before);

        // The push command delivers a tapped notification with a path and an open mode. ModalPage
        // opens the page modally, and ModalWebBrowser opens a web view at the server address plus
        // the path.
        var screen = user.Do("push /stok-listesi ModalPage");
        Assert.StartsWith("== Dashboard, modal ==", screen);
        Assert.Contains("Label \"Vida M8\"", screen);
        user.Tap(Close);
        screen = user.Do("push /duyurular ModalWebBrowser");
        Assert.StartsWith("== WebViewPage, modal ==", screen);
        Assert.Contains("TORSATRAWebView \"" + server.Address + "/duyurular\"", screen);
    }

    [Fact]
    public void ARawPrintReplyPrintsTheServersContentAndABadJobShowsTheAlert()
    {
        using var user = Open();
        user.Type("placeholder \"İş numarası veya okut\"", "3f2b8c4e-6d1a-4e7b-9a5c-0d8e7f6a5b41");
        // A known job number prints the server's raw content on the Bluetooth printer; an unknown
        // one shows an Error alert with the exception's message.
        Assert.Contains("! printed: BT Printer: ^XA^CI28^FO40,30^A0N,36,36^FDTest etiketi^FS^XZ", user.Tap("Yazdır"));
        user.Type("placeholder \"İş numarası veya okut\"", "yok");
        Assert.Contains("Alert \"Error\" \"Value cannot be null. (Parameter 's')\"", user.Tap("Yazdır"));
    }
}
