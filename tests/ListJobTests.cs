/*
 * Runs the list jobs on a phone against one shared ErpServerFixture: loading rows and a summary,
 * filtering through the panel, saved chips and autocompletes, deleting, button and link cells,
 * modal pages, field lists, editable grid lines and javascript links. Most tests start from
 * OpenList, which logs in and reaches the stock list from the tab bar, and the rest open a page
 * from the side menu. Checks read the screen text that Tap, Answer and Screen return. Row controls
 * are reached by offsetting from a label's screen line, so those offsets depend on the order in
 * which a row's cells are listed.
 */
using Xunit;

/// <summary>
/// The list jobs (issue 10), each done on a phone on the stock list that the bottom tab bar's
/// "Stok" opens.
/// </summary>
public class ListJobTests : IClassFixture<ErpServerFixture>
{
    /// <summary>
    /// One fixture serves every test in the class, so a row deleted in one test is gone for the
    /// tests that run after it.
    /// </summary>
    readonly ErpServerFixture server;

    public ListJobTests(ErpServerFixture server)
    {
        this.server = server;
    }

    /// <summary>
    /// Logs in and opens the stock list from the bottom tab bar.
    /// </summary>
    PhoneUser OpenList()
    {
        var user = new PhoneUser();
        user.LogIn(server.Address);
        user.Tap("Label \"\\uf1b3\"");
        user.WaitFor("Label \"Kayıt\"");
        return user;
    }

    [Fact]
    public void AListLoadsItsRowsAndSummaryWhenItOpens()
    {
        using var user = OpenList();
        Assert.Contains("Label \"Toplam Miktar\"", user.Screen);
        Assert.Contains("Label \"Somun M8\"", user.Screen);
        Assert.Contains("Label \"200 Adet\"", user.Screen);
        Assert.Contains("StackLayout \"\\uf111 Ana Depo\"", user.Screen);
    }

    [Fact]
    public void TheFilterPanelPostsItsFieldsAndTheListShowsTheMatchesOrTheEmptyText()
    {
        using var user = OpenList();
        // This button opens the filter slide menu. Typing a name and tapping Filtrele posts the
        // panel's fields, and a name with no match leaves only the empty text.
        user.Tap("Button \"\\uf0b0\"");
        Assert.Contains("SlideMenu FilterPage", user.Screen);
        user.Type("placeholder \"Ürün adı veya kodu\"", "Cıvata");
        user.Tap("TORSATRAButton \"Filtrele\"");
        Assert.Contains("Label \"Stok kaydı bulunamadı.\"", user.Screen);
        Assert.DoesNotContain("Label \"Somun M8\"", user.Screen);
    }

    [Fact]
    public void ASavedFilterChipFillsTheFieldsAndFilters()
    {
        using var user = OpenList();
        // The chip both filters the list and writes its value into the panel's field, which the
        // panel shows as Vida. The Tümü chip brings every row back.
        user.Tap("StackLayout \"\\uf111 Vidalar\"");
        Assert.Contains("Label \"Vida M8\"", user.Screen);
        Assert.DoesNotContain("Label \"Somun M8\"", user.Screen);
        user.Tap("Button \"\\uf0b0\"");
        Assert.Contains("TORSATRAEntry \"Vida\"", user.Screen);
        user.Tap("StackLayout \"\\uf0c9 Tümü\"");
        Assert.Contains("Label \"Somun M8\"", user.Screen);
    }

    [Fact]
    public void ADeleteLinkAsksDeletesOnTheServerAndReloadsTheList()
    {
        using var user = OpenList();
        // The second session opens the list before the delete, so it still shows the row. Its own
        // delete then meets the server's not-found alert, and Ok sends it back to Dashboard.
        using var other = OpenList();
        // The delete link is listed two lines below the row's quantity label.
        user.Do("tap " + (user.Line("Label \"16 Adet\"") + 2));
        user.Answer("Evet");
        Assert.Contains("! toast: Rulman 6204 (Yedek Parça Deposu) silindi.", user.Screen);
        Assert.DoesNotContain("Label \"16 Adet\"", user.Screen);

        other.Do("tap " + (other.Line("Label \"16 Adet\"") + 2));
        Assert.Contains("Alert \"Kayıt bulunamadı.\"", other.Answer("Evet"));
        Assert.StartsWith("== Dashboard ==", other.Answer("Ok"));
    }

    [Fact]
    public void AButtonCellWithTheSubmitTargetPostsToItsLink()
    {
        using var user = OpenList();
        // The entry one past the quantity label is the button cell. Its submit target is expected
        // to send the row's label text to the Bluetooth printer.
        user.Do("tap " + (user.Line("Label \"200 Adet\"") + 1));
        Assert.Contains("! printed: BT Printer: ^XA^CI28^FO40,30^A0N,36,36^FDSomun M8^FS", user.Screen);
    }

    [Fact]
    public void ARowTapALinkCellAndAModalButtonCellOpenTheRecordAndAParentCellLeavesTheModal()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Talepler");
        // Three lines above the title is the row itself, so this taps the row rather than a cell.
        user.Do("tap " + (user.Line("Label \"Rulman siparişi\"") - 3));
        Assert.Contains("Label \"Talep kaydı 8\"", user.Screen);
        user.Tap("Button \"\\uf053\"");
        user.Tap("TORSATRAHyperLink \"Aç\"");
        Assert.Contains("Label \"Talep kaydı 7\"", user.Screen);
        user.Tap("Button \"\\uf053\"");
        // The modal button cell opens the record in a modal without the tab bar. The parent link
        // cell then leaves the modal and returns to the stock list.
        user.Tap("TORSATRAButton \"Pencerede aç\"");
        Assert.Contains("== Dashboard, modal ==", user.Screen);
        Assert.DoesNotContain("Label \"\\uf1b3\"", user.Screen);
        Assert.Contains("Label \"Talep kaydı 7\"", user.Screen);
        user.Tap("TORSATRAHyperLink \"Stoğu gör\"");
        Assert.Contains("== Dashboard ==", user.Screen);
        Assert.Contains("Label \"Somun M8\"", user.Screen);
    }

    [Fact]
    public void AFieldsListButtonOpensTheServersListAndTheChosenRowFillsTheField()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Talepler");
        user.Tap("Button \"\\uf0b0\"");
        user.Tap("TORSATRAButton \"\\uf03a\"");
        Assert.Contains("== Dashboard, modal ==", user.Screen);
        // The chosen row writes 2 into the field rather than the name shown in the list, and
        // filtering with it keeps only the matching request.
        user.Do("tap " + (user.Line("Label \"Yedek Parça Deposu\"") + 1));
        Assert.Contains("TORSATRAEntry \"2\"", user.Screen);
        user.Tap("TORSATRAButton \"Filtrele\"");
        Assert.DoesNotContain("Label \"Vida siparişi\"", user.Screen);
        Assert.Contains("Label \"Rulman siparişi\"", user.Screen);
    }

    [Fact]
    public void AnAutocompleteInTheFilterReloadsTheListWhenASuggestionIsChosen()
    {
        using var user = OpenList();
        user.Tap("Button \"\\uf0b0\"");
        user.Type("placeholder \"Ürün seçin\"", "Som");
        // Choosing a suggestion reloads the list by itself, with no Filtrele tap.
        user.Tap("Suggestion \"SM-M8 Somun M8\"");
        Assert.Contains("Label \"Somun M8\"", user.Screen);
        Assert.DoesNotContain("Label \"Vida M8\"", user.Screen);
    }

    [Fact]
    public void DeleteConfirmAsksAndShowsTheServersReply()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Talepler");
        // On this page the delete link is five lines below the row's title.
        user.Do("tap " + (user.Line("Label \"Pul siparişi\"") + 5));
        user.Answer("Evet");
        Assert.Contains("! toast: Pul siparişi silindi.", user.Screen);
        Assert.DoesNotContain("Label \"Pul siparişi\"", user.Screen);
    }

    [Fact]
    public void DeleteDetailItemAsksDeletesAndGoesBackToTheList()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Talepler");
        using var other = PhoneUser.OpenFromMenu(server.Address, "Talepler");
        user.Do("tap " + (user.Line("Label \"Somun siparişi\"") - 3));
        // Both sessions open the same record before either deletes it, so the second one's delete
        // is expected to fail on the server.
        other.Do("tap " + (other.Line("Label \"Somun siparişi\"") - 3));
        user.Tap("TORSATRAHyperLink \"Talebi sil\"");
        user.Answer("Evet");
        Assert.Contains("! toast: Somun siparişi silindi.", user.Screen);
        Assert.Contains("Label \"Vida siparişi\"", user.Screen);
        Assert.DoesNotContain("Label \"Somun siparişi\"", user.Screen);

        other.Tap("TORSATRAHyperLink \"Talebi sil\"");
        Assert.Contains("Alert \"Kayıt bulunamadı.\"", other.Answer("Evet"));
        Assert.StartsWith("== Dashboard ==", other.Answer("Ok"));
    }

    [Fact]
    public void GridLinesEditedAddedAndRemovedArePostedAsOneList()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Sipariş Satırları");
        user.Type("TORSATRAEntry \"100\"", "120");
        // The note entry sits two lines after the quantity entry, and the row's urgent switch two
        // lines after the time picker.
        user.Do("type " + (user.Line("TORSATRAEntry \"120\"") + 2) + " Rafa koy");
        user.Do("date " + user.Line("TORSATRADatePicker \"20.12.2026\"") + " 2026-12-22");
        user.Do("time " + user.Line("TORSATRATimePicker \"09:00\"") + " 10:15");
        user.Do("tap " + (user.Line("TORSATRATimePicker \"10:15\"") + 2));
        user.Do("tap " + (user.Line("TORSATRAAutoSuggestBox \"VD-M8 Vida M8\"") + 1));
        // Two lines above the quantity entry is the row's product box, which gets Pul in place of
        // Vida.
        user.Do("type " + (user.Line("TORSATRAEntry \"120\"") - 2) + " Pul");
        user.Tap("Suggestion \"PL-08 Pul 8 mm\"");
        // The entry three past the other row's time picker removes that row, so the Kutulu line
        // disappears and is not posted.
        user.Do("tap " + (user.Line("TORSATRATimePicker \"14:30\"") + 3));
        Assert.DoesNotContain("Kutulu", user.Screen);

        user.Type("placeholder \"Ürün adı veya kodu\"", "Rul");
        user.Tap("Suggestion \"RL-6204 Rulman 6204\"");
        user.Type("placeholder \"0\"", "16");
        user.Type("placeholder \"Satır notu\"", "Yedek");
        user.Do("date " + (user.Line("Label \"Teslim Tarihi\"") + 1) + " 2026-12-28");
        user.Do("time " + (user.Line("Label \"Saat\"") + 1) + " 08:30");
        // Tapping the switch that shows off turns it on, so this added row posts Acil 1. The
        // Switch on tap before the next add turns it off, which gives Acil 0.
        user.Tap("Switch off");
        user.Tap("Satır Ekle");
        // After an add, the form keeps the note but empties and disables the product box and
        // clears the date and time.
        Assert.Contains("TORSATRAAutoSuggestBox \"\" disabled", user.Screen);
        Assert.Contains("TORSATRAEntry \"Yedek\"", user.Screen);
        Assert.Contains("TORSATRADatePicker \"\"", user.Screen);
        Assert.Contains("TORSATRATimePicker \"\"", user.Screen);
        user.Type("placeholder \"0\"", "3");
        user.Do("date " + (user.Line("Label \"Teslim Tarihi\"") + 1) + " 2026-12-28");
        user.Do("time " + (user.Line("Label \"Saat\"") + 1) + " 08:30");
        user.Tap("Switch on");
        user.Tap("Satır Ekle");

        Assert.Contains("! toast: Sipariş satırları kaydedildi.", user.Tap("TORSATRAButton \"Kaydet\""));
        // Edited and added lines go as one JSON list in hfSatirlar. The edited row keeps its ID 1,
        // the added rows carry no ID, and the removed row is absent.
        server.AssertLogged("Form post /siparis-satirlari/kaydet: hfSatirlar={\"ItemList\":["
            + "{\"UrunID\":\"44\",\"ID\":\"1\",\"Miktar\":\"120\",\"Aciklama\":\"Rafa koy\",\"Tarih\":\"22.12.2026\",\"Saat\":\"10:15\",\"Acil\":\"1\"},"
            + "{\"UrunID\":\"45\",\"Miktar\":\"16\",\"Aciklama\":\"Yedek\",\"Tarih\":\"28.12.2026\",\"Saat\":\"08:30\",\"Acil\":\"1\"},"
            + "{\"UrunID\":null,\"Miktar\":\"3\",\"Aciklama\":null,\"Tarih\":\"28.12.2026\",\"Saat\":\"08:30\",\"Acil\":\"0\"}]}");

        // Reopening the page shows the saved rows again, with the removed row still gone.
        user.Tap("Button \"\\uf0c9\"");
        user.Tap("Sipariş Satırları");
        user.WaitFor("TORSATRAEntry \"Rafa koy\"");
        Assert.Contains("TORSATRAAutoSuggestBox \"RL-6204 Rulman 6204\"", user.Screen);
        Assert.DoesNotContain("Kutulu", user.Screen);
    }

    [Fact]
    public void AJavascriptLinksQuotedArgumentsMayHoldCommasAndParentheses()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Duyurular");
        // The second quoted argument holds a comma and parentheses, yet it must reach the confirm
        // alert whole. İptal closes it without deleting.
        user.Do("js {\"Command\":\"OpenUrl\",\"Url\":\"javascript:DeleteConfirm(\\\"/talep/sil/9\\\",\\\"Pul siparişi, Ana Depo (20 kutu) silinsin mi?\\\")\"}");
        Assert.Contains("Alert \"Pul siparişi, Ana Depo (20 kutu) silinsin mi?\"", user.Screen);
        Assert.StartsWith("== WebViewPage ==", user.Answer("İptal"));
    }

    [Fact]
    public void ASavedFilterWithAnAutocompleteValuePostsTheValue()
    {
        using var user = OpenList();
        // This chip's value is an autocomplete's. It filters the list and fills the panel's
        // product box with the code and name.
        user.Tap("StackLayout \"\\uf111 Somun M8\"");
        Assert.Contains("Label \"Somun M8\"", user.Screen);
        Assert.DoesNotContain("Label \"Vida M8\"", user.Screen);
        user.Tap("Button \"\\uf0b0\"");
        Assert.Contains("TORSATRAAutoSuggestBox \"SM-M8 Somun M8\"", user.Screen);
    }
}
