using System.Linq;
using System.Threading;
using Xunit;

/// <summary>
/// The page helper methods (issue 13, jobs.md J36), each done on a phone on the page of the side
/// menu that reaches it.
/// </summary>
public class HelperMethodJobTests : IClassFixture<ErpServerFixture>
{
    readonly ErpServerFixture server;

    public HelperMethodJobTests(ErpServerFixture server)
    {
        this.server = server;
    }

    /// <summary>
    /// Logs in and opens the side menu's page of that title.
    /// </summary>
    PhoneUser Open(string title)
    {
        var user = new PhoneUser();
        user.LogIn(server.Address);
        user.Tap("Button \"\\uf0c9\"");
        user.Tap(title);
        return user;
    }

    /// <summary>
    /// Reads the screen again until it holds the text (a reply the app waits for without a page).
    /// </summary>
    static void WaitFor(PhoneUser user, string text)
    {
        for (int i = 0; i < 50 && !user.Screen.Contains(text); i++)
        {
            Thread.Sleep(100);
            user.Do("screen");
        }
        Assert.Contains(text, user.Screen);
    }

    /// <summary>
    /// Waits for the line the server prints for a request or a form post.
    /// </summary>
    void AssertLogged(string line)
    {
        for (int i = 0; i < 50 && !server.Output.Any(l => l != null && l.Contains(line)); i++)
        {
            Thread.Sleep(100);
        }
        Assert.Contains(server.Output, l => l != null && l.Contains(line));
    }

    /// <summary>
    /// Ticks the choice in the multi-select drawn under the label and closes its pop-up.
    /// </summary>
    static string Choose(PhoneUser user, string label, string choice)
    {
        user.Do("tap " + (user.Line("Label \"" + label + "\"") + 1));
        user.Do("tap " + (user.Line("Label \"" + choice + "\"") + 1));
        return user.Tap("Button \"Tamam\"");
    }

    [Fact]
    public void AStockRowsSelectLinkFillsLotAndExpiryAndPostsThePackingForm()
    {
        using var user = Open("Depo Sevkiyatı");
        WaitFor(user, "Label \"L-2302\"");
        user.Do("tap " + (user.Line("Label \"30.06.2027\"") + 1));
        Assert.Contains("Alert \"Seçim yapıldı\"", user.Screen);
        Assert.Contains("TORSATRAEntry \"L-2302\"", user.Screen);
        Assert.Contains("TORSATRADatePicker \"30.06.2027\"", user.Screen);
        user.Answer("Tamam");
        AssertLogged("Form post /depo-sevkiyat/paketle: SonKullanmaTarihiProp.StringValue=30.06.2027, LotNo=L-2302, hfResponseType=Json");
        WaitFor(user, "! toast: Paketlendi: L-2302");
    }

    [Fact]
    public void ATemplateLoadsTheTransferLinesAndAChosenProductShowsItsStockInTheSourceWarehouse()
    {
        using var user = Open("Depolar Arası Transfer");
        user.Do("pick " + (user.Line("Label \"Kaynak Depo\"") + 1) + " \"Yedek Parça Deposu\"");
        user.Do("pick " + (user.Line("Label \"Şablon\"") + 1) + " \"Bağlantı elemanları\"");
        user.Tap("TORSATRAButton \"Şablondan Getir\"");
        AssertLogged("POST " + server.Address + "/depolar-arasi-transfer/kalemler/?SablonID=1 ");
        WaitFor(user, "TORSATRAAutoSuggestBox \"SM-M8 Somun M8\"");

        user.Do("tap " + (user.Line("TORSATRAAutoSuggestBox \"VD-M8 Vida M8\"") + 1));
        user.Type("TORSATRAAutoSuggestBox \"\"", "vid");
        user.Tap("Suggestion \"VD-M8 Vida M8\"");
        // 35 in the Yedek Parça Deposu (155 in all), so the picked warehouse went as KonumID.
        WaitFor(user, "Label \"35\"");
        user.Do("tap " + (user.Line("TORSATRAAutoSuggestBox \"VD-M8 Vida M8\"") + 1));
        Assert.DoesNotContain("Label \"35\"", user.Screen);
    }

    [Fact]
    public void TheCompanyCodeBlockFollowsTheAddAndUpdateModesAndTheServersSuggestion()
    {
        using var user = Open("Yeni Ürün");
        Assert.DoesNotContain("placeholder \"Firma kodu\"", user.Screen);
        Choose(user, "Tedarik Kaynağı", "Satın Alma");
        WaitFor(user, "placeholder \"Firma kodu\"");
        Choose(user, "Ürün Grubu", "Rulmanlar");
        WaitFor(user, "Label \"RL-\"");
        Assert.Contains("TORSATRAEntry \"00209\"", user.Screen);

        user.Tap("Button \"\\uf0c9\"");
        user.Tap("Ürün: Vida M8");
        Assert.Contains("Label \"BE-01041\"", user.Screen);
        user.Tap("TORSATRAButton \"Güncelle\"");
        WaitFor(user, "Label \"BE-\"");
        user.Tap("TORSATRAButton \"Kaydet\"");
        AssertLogged("Form post /urun-ve-hizmetler/42/kaydet: FirmaKoduGuncellenecek=1, FirmaKoduFreeText=, FirmaKoduID=1, FirmaKoduInt=01042, UrunGrubu=3, TedarikKaynagi=SatinAlma, Adi=Vida M8, hfResponseType=Json");
    }
}
