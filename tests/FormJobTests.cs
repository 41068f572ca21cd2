/*
 * Drives the server-built pages and forms on a phone against the shared server fixture, then
 * checks some form rules directly. Each phone test logs in, opens the examples page from the side
 * menu, and may move to another example page with the top or left picker. It then acts through
 * PhoneUser and compares the screen text and the form post lines the server prints. Gets counts
 * the server's request-start lines to tell how often a page was fetched. The last two tests use a
 * field strategy with a set value to check field codes and visibility conditions with no phone.
 */
using System.Linq;
using System.Threading;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.UIMobileCore.UIObjectModelStrategies;
using DalroVo.ViewModels;
using Xamarin.Forms;
using Xunit;

/// <summary>
/// The jobs of server pages and forms (issue 9), each done on a phone on the example pages that
/// the side menu's "Örnekler" opens, then the rules they rest on.
/// </summary>
public class FormJobTests : IClassFixture<ErpServerFixture>
{
    readonly ErpServerFixture server;

    public FormJobTests(ErpServerFixture server)
    {
        this.server = server;
    }

    /// <summary>
    /// Logs in and opens "Örnekler" from the side menu, then the page picked in its top (or left)
    /// menu picker.
    /// </summary>
    PhoneUser Open(string top = null, string left = null)
    {
        var user = PhoneUser.OpenFromMenu(server.Address, "Örnekler");
        if (top != null || left != null)
        {
            // The second argument of Line is true only when no top page is given, so a left choice
            // goes to the other picker.
            user.Do("pick " + user.Line("TORSATRAPicker \"Örnek Sayfa\"", top == null) + " \"" + (top ?? left) + "\"");
        }
        return user;
    }

    /// <summary>
    /// Picks the choice in the picker drawn under the label.
    /// </summary>
    static string Pick(PhoneUser user, string label, string choice)
    {
        // The picker is drawn the line after its label.
        return user.Do("pick " + (user.Line("Label \"" + label + "\"") + 1) + " \"" + choice + "\"");
    }

    /// <summary>
    /// Waits for the line the server prints for each form post.
    /// </summary>
    void AssertPosted(string line)
    {
        // Contains on the queue needs an exact line, unlike the substring match of AssertLogged.
        // It waits at most 50 × 100 ms, as the server prints asynchronously.
        for (int i = 0; i < 50 && !server.Output.Contains(line); i++)
        {
            Thread.Sleep(100);
        }
        Assert.Contains(line, server.Output);
    }

    int Gets(string url)
    {
        // The trailing space keeps longer paths and query strings from being counted as this url.
        return server.Output.Count(l => l != null && l.Contains("Request starting HTTP/1.1 GET " + server.Address + url + " "));
    }

    [Fact]
    public void APageDrawsItsHeaderLabelsImageLinksAndSectionsInOrder()
    {
        using var user = Open();
        // The framed label keeps its spaces. The numbers must come out ascending, so the items are
        // drawn in this order.
        var lines = new[] { "Label \"Örnek Sayfa\"", "Label \"Bu sayfa", "Label \"  Yıl sonu sayımı: Cuma 14:00  \" framed background #FBBC06", "Image \"" + server.Address + "/assets/img/logo.png\"", "Label \"Formlar\"", "TORSATRAHyperLink \"Tüm Alanlar Formu\"", "Label \"Diğer\"", "TORSATRAHyperLink \"Görünürlük\"" };
        var numbers = lines.Select(l => user.Line(l, true)).ToList();
        Assert.Equal(numbers.OrderBy(n => n), numbers);
    }

    [Fact]
    public void TheTopAndLeftMenuPickersOpenThePageChosen()
    {
        using var user = Open("Seçimler");
        Assert.Contains("Label \"Raf Gözü\"", user.Screen);
        // Opens the side menu and taps "Örnekler" again to get back to the examples page.
        user.Tap("Button \"\\uf0c9\"");
        user.Tap("Örnekler");
        Assert.Contains("Label \"Teslim Türü\"", user.Do("pick " + user.Line("TORSATRAPicker \"Örnek Sayfa\"", true) + " \"Görünürlük\""));
    }

    [Fact]
    public void AFormPostsEveryFieldUnderItsKeyAsksYesNoAndShowsTheKeptValues()
    {
        using var user = Open("Tüm Alanlar");
        // With required fields empty, nothing is posted; the alert names them and Ok closes it.
        Assert.Contains("Alert \"Lütfen zorunlu alanları doldurun: Ad Soyad, Depo\"", user.Tap("Kaydet"));
        user.Answer("Ok");

        user.Type("placeholder \"Adınız\"", "Ayşe Demir");
        user.Type("placeholder \"ad@ornek.com\"", "ayse@ornek.com");
        user.Type("placeholder \"0\"", "12,5");
        user.Type("placeholder \"****\"", "4826");
        user.Type("Editor", "Kutu hasarlı");
        // Tarih's picker is the line after its label, and the two pickers of the Dönem range are
        // the second and third.
        user.Do("date " + (user.Line("Label \"Tarih\"") + 1) + " 2026-12-20");
        user.Do("date " + (user.Line("Label \"Dönem\"") + 2) + " 2026-12-01");
        user.Do("date " + (user.Line("Label \"Dönem\"") + 3) + " 2026-12-31");
        user.Do("time " + user.Line("TORSATRATimePicker") + " 09:05");
        user.Tap("Switch");
        user.Tap("Koşulları okudum");
        user.Tap("RadioButton \"Orta\"");
        Pick(user, "Depo *", "Yedek Parça Deposu");
        user.Tap("TORSATRAMultiSelect");
        // Each option is ticked by tapping the line after its text; Tamam closes the list.
        user.Do("tap " + (user.Line("Kırılacak") + 1));
        user.Do("tap " + (user.Line("Tehlikeli") + 1));
        user.Tap("Button \"Tamam\"");
        Pick(user, "Kategori", "- Vida");
        user.Type("placeholder \"Ürün adı veya kodu\"", "so");
        user.Tap("Suggestion \"SM-M8 Somun M8\"");
        // The question comes before any post, and answering Evet sends the form.
        Assert.Contains("Alert \"Acil kayıt yöneticiye bildirilecek.\\nDevam edilsin mi?\"", user.Tap("TORSATRAButton \"Kaydet\""));

        var screen = user.Answer("Evet");
        Assert.Contains("toast: Kaydedildi: Ayşe Demir", screen);
        // A field goes out under its code or under code plus "Prop.StringValue". Dates are written
        // dd.MM.yyyy, the range is joined with '|', multi-select values are joined with commas,
        // and the typed 12,5 keeps its comma.
        AssertPosted("Form post /ornek-form/kaydet: Confirmed=1, Kaynak=mobil, UrunID=43, KategoriID=11, Etiketler=K,T, DepoID=2, Oncelik=2, "
            + "OnayProp.StringValue=on, AcilProp.StringValue=on, SaatProp.StringValue=09:05, DonemProp.StringValue=01.12.2026|31.12.2026, "
            + "TarihProp.StringValue=20.12.2026, Aciklama=Kutu hasarlı, Pin=4826, MiktarProp.StringValue=12,5, EPosta=ayse@ornek.com, Ad=Ayşe Demir, hfResponseType=Json");
        // Drawn again from the server's kept values: a field with a value gets no placeholder.
        Assert.Contains("TORSATRAEntry \"Ayşe Demir\"\n", screen);
        Assert.Contains("TORSATRATimePicker \"09:05\"", screen);
        Assert.Contains("TORSATRAMultiSelect \"Kırılacak, Tehlikeli", screen);
        Assert.Contains("TORSATRAAutoSuggestBox \"SM-M8 Somun M8\"", screen);
    }

    [Fact]
    public void ChoosingAParentRefillsItsChildAndTheChildsChild()
    {
        using var user = Open("Seçimler");
        Pick(user, "Depo", "Ana Depo");
        Pick(user, "Konum", "A-02 Rafı");
        // Picking the parent and then the child refills the grandchild: its items are only
        // "Seçiniz" and the one slot under A-02.
        Assert.Contains("its items are 0 \"Seçiniz\", 1 \"A-02-1 Gözü\"\n", Pick(user, "Raf Gözü", "9"));
    }

    [Fact]
    public void AnAutocompleteSuggestsFromTwoLettersLocksOnAChoiceAndShowsTheTextOfItsValue()
    {
        using var user = Open("Seçimler");
        // On load the box shows the text of its value and is disabled.
        Assert.Contains("TORSATRAAutoSuggestBox \"SM-M8 Somun M8\" disabled", user.Screen);
        // One letter gives no suggestions; two letters list both matches.
        Assert.DoesNotContain("Suggestion", user.Type("placeholder \"Ürün adı veya kodu\"", "m"));
        var screen = user.Type("placeholder \"Ürün adı veya kodu\"", "m8");
        Assert.Contains("Suggestion \"VD-M8 Vida M8\"", screen);
        Assert.Contains("Suggestion \"SM-M8 Somun M8\"", screen);
        // A choice locks the box again with the chosen text.
        Assert.Contains("TORSATRAAutoSuggestBox \"VD-M8 Vida M8\" placeholder \"Ürün adı veya kodu\" disabled", user.Tap("Suggestion \"VD-M8 Vida M8\""));
    }

    [Fact]
    public void AnAutocompleteSetToSubmitPostsItsFormOnAChoiceAndOnAScan()
    {
        using var user = Open(left: "Okutma");
        user.Type("placeholder \"Ürün ara veya okut\"", "pu");
        // Choosing a suggestion posts the form at once with the item's id.
        Assert.Contains("toast: Okutma kaydedildi.", user.Tap("Suggestion \"PL-08 Pul 8 mm\""));
        AssertPosted("Form post /ornek-okutma/kaydet: UrunID=44, hfResponseType=Json");

        user.Tap("TORSATRAButton \"\\uf00d\"");
        user.Tap("TORSATRAButton \"\\uf02a\"");
        Assert.Contains("toast: Okutma kaydedildi.", user.Do("scan RL-6204"));
        // A scan posts the scanned text under UrunIDProp.StringValue, not an id under UrunID.
        AssertPosted("Form post /ornek-okutma/kaydet: UrunIDProp.StringValue=RL-6204, hfResponseType=Json");
    }

    [Fact]
    public void AToggleShowsItsTargetAConditionShowsAFieldAndASwitchPostsItsForm()
    {
        using var user = Open(left: "Görünürlük");
        Assert.DoesNotContain("Teslimat hafta içi", user.Screen);
        // Each tap of Detaylar flips its target between shown and hidden.
        Assert.Contains("Label \"Teslimat hafta içi", user.Tap("Detaylar"));
        Assert.DoesNotContain("Teslimat hafta içi", user.Tap("Detaylar"));

        Assert.DoesNotContain("Teslim adresi", user.Screen);
        // The address field shows only for "Adrese teslim".
        Assert.Contains("placeholder \"Teslim adresi\"", Pick(user, "Teslim Türü", "Adrese teslim"));
        Assert.DoesNotContain("Teslim adresi", Pick(user, "Teslim Türü", "Depodan teslim"));

        Assert.Contains("toast: Bildirim ayarı kaydedildi.", user.Tap("Switch"));
        // The switch alone posts its form, with the hidden address sent empty.
        AssertPosted("Form post /ornek-gorunurluk/kaydet: BildirimProp.StringValue=on, Adres=, TeslimTuru=1, hfResponseType=Json");
    }

    [Fact]
    public void AFormWithARefreshTimeoutReloadsItsPageOnceAfterASuccessfulPost()
    {
        using var user = Open(left: "Yenileme");
        // A failed required check posts nothing, so it makes no reload.
        Assert.Contains("Alert \"Lütfen zorunlu alanları doldurun: Sayılan Adet\"", user.Tap("TORSATRAButton \"Kaydet\""));
        user.Answer("Ok");
        user.Do("wait 2");
        // The two-second wait comes first, so the count is taken only after any earlier fetch.
        var before = Gets("/ornek-yenileme");

        user.Type("placeholder \"0\"", "37");
        Assert.Contains("toast: Sayım kaydedildi: 37", user.Tap("TORSATRAButton \"Kaydet\""));
        // The reload is not at once: there is no fetch right after the toast, and one more after
        // four seconds of waiting in all.
        Assert.Equal(before, Gets("/ornek-yenileme"));
        Assert.Contains("TORSATRAEntry \"37\"\n", user.Do("wait 2"));
        user.Do("wait 2");
        Assert.Equal(before + 1, Gets("/ornek-yenileme"));

        // The same page opened over it posts too: each page's timer reloads its page once.
        user.Type("TORSATRAEntry", "38");
        user.Tap("TORSATRAButton \"Kaydet\"");
        user.Do("push /ornek-yenileme ModalPage");
        user.Type("TORSATRAEntry", "39");
        Assert.Contains("toast: Sayım kaydedildi: 39", user.Tap("TORSATRAButton \"Kaydet\""));
        user.Do("wait 6");
        // Trace: the first reload gives before+1, the save of 38 reloads (+2), opening the modal
        // fetches the page (+3), and the modal's save of 39 reloads (+4).
        Assert.Equal(before + 4, Gets("/ornek-yenileme"));
    }

    [Fact]
    public void AReplyOpensAModalAnotherClosesItAndThePageUnderneathIsRefreshed()
    {
        using var user = Open(left: "Pencere");
        // Not Ekle opens the page as a modal; saving there closes it and refreshes the page below
        // with the new note.
        Assert.StartsWith("== Dashboard, modal ==", user.Tap("Not Ekle"));
        user.Type("Editor", "Raf etiketleri yenilendi");
        var screen = user.Tap("TORSATRAButton \"Kaydet\"");
        Assert.StartsWith("== Dashboard ==", screen);
        Assert.Contains("toast: Not eklendi.", screen);
        Assert.Contains("TORSATRAEntry \"Raf etiketleri yenilendi\"\n", screen);
    }

    /// <summary>
    /// A field that answers a set value, as a field strategy does.
    /// </summary>
    class Field : UIOMIFormFieldStrategy
    {
        /// <summary>
        /// Returned as is by GetValue, so a test can set what the field holds.
        /// </summary>
        public string Value;

        public override string GetValue()
        {
            return Value;
        }
    }

    [Fact]
    public void AFieldIsPostedUnderItsCodeOnlyForStringIntEncryptedIntOrNoType()
    {
        var field = new Field();
        // EncryptedInt, null and "" are posted under the bare code, while Guid gets
        // "Prop.StringValue" appended.
        Assert.Equal(new[] { "A", "A", "A", "AProp.StringValue" }, new[] { "EncryptedInt", null, "", "Guid" }.Select(t => field.CheckFormItemCode("A", t)));
    }

    [Fact]
    public void AConditionShowsItsFieldForTheValueOrWithPercentSignsForTextHoldingIt()
    {
        var vm = new BaseViewModel();
        var source = new Field { Value = "A12B" };
        vm.FormStrategiesDict["Tur"] = source;
        // The view model's dictionaries are filled by hand: each field holds a condition on Tur's
        // value, inside a StackLayout whose IsVisible is checked.
        foreach (var (code, value) in new[] { ("Tam", "A12B"), ("Icinde", "%12%"), ("Baska", "12") })
        {
            vm.FormItemsDict[code] = new UIOMITextField { Code = code, ItemSpecificParamsJSON = "{\"VisibilityConditionMobile\":{\"ItemCode\":\"Tur\",\"Value\":\"" + value + "\"}}" };
            vm.FormControlContainersDict[code] = new StackLayout();
        }
        vm.CheckVisibilityConditions();
        // "A12B" equals Tam's value, and Icinde's "%12%" matches because the text holds 12.
        // Baska's plain "12" has no % signs, so it would need the whole value.
        Assert.Equal(new[] { true, true, false }, new[] { "Tam", "Icinde", "Baska" }.Select(c => vm.FormControlContainersDict[c].IsVisible));

        source.Value = "B";
        vm.CheckVisibilityConditions();
        // With the value "B", no condition matches, so all three fields are hidden.
        Assert.Equal(new[] { false, false, false }, new[] { "Tam", "Icinde", "Baska" }.Select(c => vm.FormControlContainersDict[c].IsVisible));
    }
}
