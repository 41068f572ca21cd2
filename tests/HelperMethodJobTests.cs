/*
 * Drives three page helpers on a phone against one shared ErpServerFixture: a stock row's select
 * link that fills a packing form, a transfer template that loads lines and per-warehouse stock,
 * and a company code block that follows the add and update modes. Each test opens its page from
 * the side menu and acts through PhoneUser commands. It then checks both the screen text and the
 * lines handed to AssertLogged.
 */
using Xunit;

/// <summary>
/// The page helper methods (issue 13, jobs.md J36), each done on a phone on the page of the side
/// menu that reaches it.
/// </summary>
public class HelperMethodJobTests : IClassFixture<ErpServerFixture>
{
    /// <summary>
    /// xUnit builds one fixture for the whole class and gives it to every test instance, so these
    /// tests share one server and any data an earlier test changed.
    /// </summary>
    readonly ErpServerFixture server;

    public HelperMethodJobTests(ErpServerFixture server)
    {
        this.server = server;
    }

    /// <summary>
    /// Ticks the choice in the multi-select drawn under the label and closes its pop-up.
    /// </summary>
    static string Choose(PhoneUser user, string label, string choice)
    {
        // Taps the entry one past the label's line, taken as the multi-select, then the entry one
        // past the choice's line, and returns the screen after Tamam.
        user.Do("tap " + (user.Line("Label \"" + label + "\"") + 1));
        user.Do("tap " + (user.Line("Label \"" + choice + "\"") + 1));
        return user.Tap("Button \"Tamam\"");
    }

    [Fact]
    public void AStockRowsSelectLinkFillsLotAndExpiryAndPostsThePackingForm()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Depo Sevkiyatı");
        user.WaitFor("Label \"L-2302\"");
        // The entry one past the expiry label is the row's select link; tapping it is expected to
        // fill both the lot entry and the date picker.
        user.Do("tap " + (user.Line("Label \"30.06.2027\"") + 1));
        Assert.Contains("Alert \"Seçim yapıldı\"", user.Screen);
        Assert.Contains("TORSATRAEntry \"L-2302\"", user.Screen);
        Assert.Contains("TORSATRADatePicker \"30.06.2027\"", user.Screen);
        // The alert is answered first, and the form post is checked afterwards.
        user.Answer("Tamam");
        server.AssertLogged("Form post /depo-sevkiyat/paketle: SonKullanmaTarihiProp.StringValue=30.06.2027, LotNo=L-2302, hfResponseType=Json");
        user.WaitFor("! toast: Paketlendi: L-2302");
    }

    [Fact]
    public void ATemplateLoadsTheTransferLinesAndAChosenProductShowsItsStockInTheSourceWarehouse()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Depolar Arası Transfer");
        user.Do("pick " + (user.Line("Label \"Kaynak Depo\"") + 1) + " \"Yedek Parça Deposu\"");
        user.Do("pick " + (user.Line("Label \"Şablon\"") + 1) + " \"Bağlantı elemanları\"");
        user.Tap("TORSATRAButton \"Şablondan Getir\"");
        // The chosen template reaches the server as SablonID=1 in the query string.
        server.AssertLogged("POST " + server.Address + "/depolar-arasi-transfer/kalemler/?SablonID=1 ");
        user.WaitFor("TORSATRAAutoSuggestBox \"SM-M8 Somun M8\"");

        user.Do("tap " + (user.Line("TORSATRAAutoSuggestBox \"VD-M8 Vida M8\"") + 1));
        user.Type("TORSATRAAutoSuggestBox \"\"", "vid");
        user.Tap("Suggestion \"VD-M8 Vida M8\"");
        // 35 in the Yedek Parça Deposu (155 in all), so the picked warehouse went as KonumID.
        user.WaitFor("Label \"35\"");
        // A second tap on the same spot is expected to drop the figure, which ties the 35 to the
        // product just chosen.
        user.Do("tap " + (user.Line("TORSATRAAutoSuggestBox \"VD-M8 Vida M8\"") + 1));
        Assert.DoesNotContain("Label \"35\"", user.Screen);
    }

    [Fact]
    public void TheCompanyCodeBlockFollowsTheAddAndUpdateModesAndTheServersSuggestion()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Yeni Ürün");
        // The block stays hidden until the supply source is set to purchase.
        Assert.DoesNotContain("placeholder \"Firma kodu\"", user.Screen);
        Choose(user, "Tedarik Kaynağı", "Satın Alma");
        user.WaitFor("placeholder \"Firma kodu\"");
        Choose(user, "Ürün Grubu", "Rulmanlar");
        user.WaitFor("Label \"RL-\"");
        Assert.Contains("TORSATRAEntry \"00209\"", user.Screen);

        user.Tap("Button \"\\uf0c9\"");
        user.Tap("Ürün: Vida M8");
        Assert.Contains("Label \"BE-01041\"", user.Screen);
        // Update mode switches the prefix to BE-, and the post carries FirmaKoduGuncellenecek=1
        // with 01042, one above the 01041 shown before.
        user.Tap("TORSATRAButton \"Güncelle\"");
        user.WaitFor("Label \"BE-\"");
        user.Tap("TORSATRAButton \"Kaydet\"");
        server.AssertLogged("Form post /urun-ve-hizmetler/42/kaydet: FirmaKoduGuncellenecek=1, FirmaKoduFreeText=, FirmaKoduID=1, FirmaKoduInt=01042, UrunGrubu=3, TedarikKaynagi=SatinAlma, Adi=Vida M8, hfResponseType=Json");
    }
}
