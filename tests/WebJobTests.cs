/*
 * Opens web pages from the menu and from Dashboard links as a One Screen user and checks how the
 * app routes each request. External http, mailto and tel links, and map directions, are reported
 * as "! opened:" lines and leave the current page unchanged. Bridge messages sent with the js
 * command open server or web pages, either modally or as plain pages, and close modals. A download
 * is saved to a local file and shown in an in-app viewer, while a download that fails shows an
 * alert.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Web pages in the app, the JS bridge, external links, maps and downloads (J27, J28, J18 Maps,
/// J25), done by a One Screen user against the ERP server stand-in.
/// </summary>
public class WebJobTests : IClassFixture<ErpServerFixture>
{
    const string Menu = "Button \"\\uf0c9\"";
    const string Close = "Button \"\\uf00d\"";
    const string StokTab = "Label \"\\uf1b3\"";

    readonly ErpServerFixture server;

    public WebJobTests(ErpServerFixture server)
    {
        this.server = server;
    }

    [Fact]
    public void AWebPageOfTheMenuLoadsWithItsTitleAndItsScriptOpensAndClosesPagesThroughTheBridge()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Duyurular");
        Assert.Contains("TORSATRAWebView \"OneScreen Intranet | Duyurular\" " + server.Address + "/intranet/duyurular", user.Screen);
        Assert.Contains(StokTab, user.Screen);
        // An outside link is handed to the device, and the screen reports it as "! opened:" rather
        // than navigating.
        Assert.Contains("! opened: https://www.example.com/sayim", user.Tap("Link \"Sayım rehberi\""));

        // The js command delivers a bridge message as the page's script would; Target Modal opens
        // the URL as a modal.
        user.Do("js {\"Command\":\"OpenUrl\",\"Url\":\"/ornek-pencere/not\",\"Target\":\"Modal\"}");
        user.Type("Editor \"\"", "Deneme");
        // Saving the note closes its modal and returns to the web page with a toast.
        var screen = user.Tap("TORSATRAButton \"Kaydet\"");
        Assert.Contains("! toast: Not eklendi.", screen);
        Assert.StartsWith("== WebViewPage ==", screen);

        user.Do("js {\"Command\":\"OpenUrl\",\"Url\":\"/stok-listesi\",\"Target\":\"Modal\"}");
        Assert.StartsWith("== Dashboard, modal ==", user.Screen);
        Assert.Contains("Label \"Rulman 6204\"", user.Screen);

        user.Tap(Close);
        // Without a Target, the same URL opens as an ordinary page rather than a modal.
        user.Do("js {\"Command\":\"OpenUrl\",\"Url\":\"/stok-listesi\"}");
        Assert.StartsWith("== Dashboard ==", user.Screen);
        Assert.Contains("Label \"Rulman 6204\"", user.Screen);

        user.Tap(Menu);
        user.Tap("Belgeler");
        user.Tap("TORSATRAHyperLink \"İletişim\"");
        // A web link opened from a Dashboard page comes up as a modal web view without the tab bar
        // and without any alert.
        Assert.StartsWith("== WebViewPage, modal ==", user.Screen);
        Assert.Contains("TORSATRAWebView \"OneScreen Intranet | İletişim\"", user.Screen);
        Assert.DoesNotContain(StokTab, user.Screen);
        Assert.DoesNotContain("Alert", user.Screen);

        // A link the page keeps to itself is canceled; the page after it still gets a back button.
        user.Tap("Link \"Uygulamada kal\"");
        Assert.Contains("Button \"\\uf053\"", user.Tap("Link \"Duyurular\""));

        // CloseModal closes the modal web page and returns to the Dashboard under it.
        Assert.StartsWith("== Dashboard ==", user.Do("js {\"Command\":\"CloseModal\"}"));
    }

    [Fact]
    public void AnInAppWebViewLinkOpensTheWebPageOverItsPageAndItsBackButtonReturns()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Belgeler");
        user.Tap("TORSATRAHyperLink \"Duyurular\"");
        Assert.StartsWith("== WebViewPage ==", user.Screen);
        Assert.Contains("TORSATRAWebView \"OneScreen Intranet | Duyurular\"", user.Screen);

        // The web page's back button returns to the Dashboard that opened it.
        user.Tap("Button \"\\uf053\"");
        Assert.StartsWith("== Dashboard ==", user.Screen);
        Assert.Contains("Kullanım Kılavuzu (PDF)", user.Screen);
    }

    [Fact]
    public void HttpMailtoAndTelLinksOpenOutsideTheApp()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Belgeler");
        // An http link on a Dashboard page opens outside the app, and the Dashboard stays shown.
        Assert.Contains("! opened: https://www.example.com/", user.Tap("Web Sitemiz"));
        Assert.StartsWith("== Dashboard ==", user.Screen);

        user.Tap("İletişim");
        Assert.Contains("! opened: mailto:destek@example.com", user.Tap("Link \"destek@example.com\""));
        Assert.Contains("! opened: tel:+902120000000", user.Tap("Link \"0212 000 00 00\""));
        // The mailto and tel links leave the modal web page open.
        Assert.StartsWith("== WebViewPage, modal ==", user.Screen);
    }

    [Fact]
    public void DirectionsOpenTheMapAppAtTheRowsDepotInDrivingMode()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Belgeler");
        // The device is asked to open its map at the row's coordinates with driving navigation.
        Assert.Contains("! opened: map 41.0082 28.9784 navigation Driving", user.Tap("Yol tarifi"));
    }

    [Fact]
    public void ADownloadIsSavedUnderTheServersNameAndViewedInTheApp()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Belgeler");
        user.Tap("Kullanım Kılavuzu (PDF)");
        Assert.StartsWith("== WebViewPage, modal ==", user.Screen);
        // The PDF is shown through the bundled pdf.js viewer, and the regex pulls the saved file's
        // path out of the viewer URL.
        var pdf = Regex.Match(user.Screen, @"file:///android_asset/pdfjs/web/viewer\.html\?file=file://(\S+)").Groups[1].Value;
        Assert.EndsWith("/sdcard/OneScreenERP/kullanim-kilavuzu.pdf", pdf);
        // The saved file must equal, byte for byte, the copy in the test's Data/files folder.
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Data", "files", "kullanim-kilavuzu.pdf")), File.ReadAllBytes(pdf));

        Assert.StartsWith("== Dashboard ==", user.Tap(Close));
        user.Tap("Sayım Talimatı (TXT)");
        // A text file is opened directly as a file URL in the web view, with no viewer page.
        Assert.Matches(@"TORSATRAWebView ""file://\S+/OneScreenERP/sayim-talimati\.txt""", user.Screen);

        user.Tap(Close);
        user.Tap("Fiyat Listesi 2019 (PDF)");
        // This download fails with an alert, and answering it leaves the Dashboard in place.
        Assert.Contains("Alert \"Dosya indirilirken hata oluştu. Lütfen internet bağlantınızı kontrol edin.\"", user.Screen);
        Assert.StartsWith("== Dashboard ==", user.Answer("Tamam"));
    }
}
