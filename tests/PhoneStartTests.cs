/*
 * Starts a bare phone on a fresh data folder under the tr-TR culture and checks the settings view.
 * An address with no server behind it is rejected with two alerts in turn. The fixture's address
 * is then accepted, and the login button and the saved address appear. The finally block restores
 * the culture and deletes the folder, so other tests are not affected.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Phone;
using Xunit;

public class PhoneStartTests : IClassFixture<ErpServerFixture>
{
    readonly ErpServerFixture server;

    public PhoneStartTests(ErpServerFixture server)
    {
        this.server = server;
    }

    [Fact]
    public void TheSettingsViewTakesTheServersAddressAfterOneWhereNothingAnswers()
    {
        var culture = CultureInfo.CurrentUICulture;
        var dataFolder = Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N"));
        // Alert and button texts are asserted in Turkish, so the culture is set before
        // PhoneHost.Start.
        CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
        try
        {
            var phone = PhoneHost.Start(dataFolder);
            var screen = phone("screen");
            Assert.StartsWith("== Login ==", screen);
            Assert.Contains("Button \"KAYDET\"", screen);
            Assert.DoesNotContain("GİRİŞ", screen);

            // FreePort supplies a local port that the test takes to have nothing listening, so
            // saving to that address must fail.
            phone("type " + Line(screen, "placeholder \"Sunucu Adresi:\"") + " http://127.0.0.1:" + ErpServerFixture.FreePort());
            screen = phone("tap \"KAYDET\"");
            Assert.Contains("Alert \"İstek gönderilirken hata oluştu\"", screen);
            // Answering the request error brings up a second alert about the unreachable address.
            screen = phone("answer \"Tamam\"");
            Assert.Contains("Alert \"Girdiğiniz sunucu adresine erişilemiyor.\"", screen);

            screen = phone("answer \"Tamam\"");
            phone("type " + Line(screen, "placeholder \"Sunucu Adresi:\"") + " " + server.Address);
            screen = phone("tap \"KAYDET\"");
            Assert.DoesNotContain("Alert", screen);
            Assert.Contains("Button \"GİRİŞ\"", screen);
            Assert.Contains("Label \"" + server.Address + "\"", screen);
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
            Directory.Delete(dataFolder, true);
        }
    }

    /// <summary>
    /// The number of the screen's first line that holds text.
    /// </summary>
    static int Line(string screen, string text)
    {
        // Screen lines begin with a four-character number; First throws if no line holds the text.
        return int.Parse(screen.Split('\n').First(l => l.Contains(text)).Substring(0, 4));
    }
}
