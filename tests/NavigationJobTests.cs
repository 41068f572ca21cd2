/*
 * Drives the app's navigation end to end through PhoneUser, which sends the phone's text commands,
 * and checks substrings of each rendered screen dump against the shared ErpServerFixture. The
 * later tests check the helpers those flows depend on: Util.ModifyUrl, MenuListViewTappedEventArgs
 * and MenuItem. Each flow creates its own PhoneUser inside a using, so its data folder is deleted
 * and the UI culture restored even when an assertion fails. xUnit gives every test in the class
 * the same fixture instance, so a value one test saves on the server stays there for the tests
 * that run after it.
 */
using DalroVo.Models;
using DalroVo.ViewModels;
using Xunit;

/// <summary>
/// The navigation jobs (shared/gaps/jobs.md J6, J8-J13, J35), each done by a user at the phone
/// against the server stand-in, then the rules they rest on.
/// </summary>
public class NavigationJobTests : IClassFixture<ErpServerFixture>
{
    /// <summary>
    /// These constants are the exact text of screen lines, matched as substrings by PhoneUser.Line,
    /// so each glyph is written as the backslash-u escape the screen dump prints, which is why the
    /// backslash is doubled in C#.
    /// </summary>
    const string MenuButton = "Button \"\\uf0c9\"";
    const string StokTab = "Label \"\\uf1b3\"";

    /// <summary>
    /// The fixture's Address is passed to every login and must appear verbatim in the web view URLs
    /// asserted below.
    /// </summary>
    readonly ErpServerFixture server;

    public NavigationJobTests(ErpServerFixture server)
    {
        this.server = server;
    }

    [Fact]
    public void J6_AfterLoginTheMenuTopBarAndTabBarAreTheServers()
    {
        using (var user = new PhoneUser())
        {
            var screen = user.LogIn(server.Address);
            // The One Screen user's header shows one background pair; the terminal login further
            // down must show a different one.
            Assert.Contains("StackLayout background #0B5394 > #3D85C6", screen);
            Assert.Contains(StokTab, screen);
            screen = user.Tap(MenuButton);
            Assert.StartsWith("== menu (MenuPage) ==", screen);
            Assert.Contains("Grid \"\\uf0f6 Malzeme Talebi\"", screen);
            Assert.Contains("Grid \"\\uf1b3 Stok Listesi\"", screen);
            Assert.Contains("Grid \"\\uf0ae Stok Sayımı\"", screen);
            Assert.Contains("Grid \"\\uf0a1 Duyurular\"", screen);
            // The menu holds only the server's items, so no home entry appears among them.
            Assert.DoesNotContain("Ana Sayfa", screen);
        }
        // A second PhoneUser starts from its own empty data folder, so it connects and picks the
        // Terminal app type without any settings left by the first.
        using (var terminal = new PhoneUser())
        {
            var screen = terminal.LogIn(server.Address, "TRM01", "4826", "Terminal");
            Assert.Contains("StackLayout background #351C75 > #674EA7", screen);
            // The Giriş button must be the last control on the screen, and only lines starting
            // with "! " may follow it before the end of the text.
            Assert.Matches("TORSATRAButton \"Giriş\"\n(! .*\n)*$", screen);
        }
    }

    [Fact]
    public void J8_AMenuItemOpensItsServerPageOrItsWebPage()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Stok Listesi");
        var screen = user.Screen;
        Assert.StartsWith("== Dashboard ==", screen);
        Assert.Contains("Label \"Rulman 6204\"", screen);
        // The Tap result is discarded, but it matters: Line searches only the last screen, so
        // "Duyurular" can be found only after the menu is open.
        user.Tap(MenuButton);
        screen = user.Tap("Duyurular");
        Assert.StartsWith("== WebViewPage ==", screen);
        // A menu item that is a web page loads under the server's address, and its page title is
        // shown before the URL.
        Assert.Contains("TORSATRAWebView \"OneScreen Intranet | Duyurular\" " + server.Address + "/intranet/duyurular", screen);
    }

    [Fact]
    public void J9_ATabOpensItsPageAndIsMarkedSelected()
    {
        using var user = new PhoneUser();
        var screen = user.LogIn(server.Address);
        // A newline right after the tab's text means its line carries no background attribute, so
        // the tab is not selected yet.
        Assert.Contains(StokTab + "\n", screen);
        screen = user.Tap(StokTab);
        Assert.Contains("Label \"Rulman 6204\"", screen);
        Assert.Contains(StokTab + " background #EEEEEE", screen);
        screen = user.Tap("Label \"\\uf0ae\"");
        Assert.Contains("Label \"Vida siparişi\"", screen);
        Assert.Contains("Label \"\\uf0ae\" background #EEEEEE", screen);
        // Once another tab is tapped, the stock tab's line loses its background again, so only one
        // tab is marked at a time.
        Assert.Contains(StokTab + "\n", screen);
    }

    [Fact]
    public void J10_TheAppsButtonSwitchesBetweenERPAndIntranet()
    {
        using var user = new PhoneUser();
        user.LogIn(server.Address);
        var screen = user.Tap("Button \"\\uf009\"");
        Assert.Contains("Popup \"AppsPopOver\"", screen);
        // The apps popover offers only the app that is not showing, so ERP is absent while the
        // user is in ERP.
        Assert.DoesNotContain("Button \"ERP\"", screen);
        screen = user.Tap("Button \"Intranet\"");
        Assert.Contains("StackLayout background #38761D > #6AA84F", screen);
        Assert.Contains("Label \"\\uf0a1\"", screen);
        screen = user.Tap(MenuButton);
        Assert.Contains("Grid \"\\uf0a1 Duyurular\"", screen);
        Assert.DoesNotContain("Malzeme Talebi", screen);
        user.Tap("Duyurular");
        screen = user.Tap("Button \"\\uf009\"");
        Assert.DoesNotContain("Button \"Intranet\"", screen);
        screen = user.Tap("Button \"ERP\"");
        Assert.Contains("StackLayout background #0B5394 > #3D85C6", screen);
        // Switching back restores the ERP header and lands on a page that has a required Başlık
        // field.
        Assert.Contains("Label \"Başlık *\"", screen);
    }

    [Fact]
    public void J11_TheProfilePopoverShowsTheUserAndCloses()
    {
        using var user = new PhoneUser();
        user.LogIn(server.Address);
        var screen = user.Tap("Button \"\\uf2bd\"");
        Assert.Contains("Popup \"ProfilePopOver\"", screen);
        // The popover shows the login name that LogIn uses by default.
        Assert.Contains("Label \"ayse.demir@example.com\"", screen);
        screen = user.Tap("Button \"\\uf00d\"");
        Assert.DoesNotContain("ProfilePopOver", screen);
    }

    [Fact]
    public void J12_APageOpenedInAPageGoesBackWithTheHeaderAndThePhone()
    {
        using var user = new PhoneUser();
        user.LogIn(server.Address, "TRM01", "4826", "Terminal");
        // The terminal first needs a worker to sign in before its pages are reachable.
        WorkerLogIn(user, "1001", "1111");
        Assert.Contains("Label \"Rulman 6204\"", user.Tap("TORSATRAHyperLink \"Stok Listesi\""));
        // The header's back button pops the stock list and returns to the worker's page.
        var screen = user.Tap("Button \"\\uf053\"");
        Assert.Contains("Label \"Çalışan: Mehmet Kaya\"", screen);
        Assert.DoesNotContain("Rulman 6204", screen);
        user.Tap("TORSATRAHyperLink \"Stok Listesi\"");
        // The phone's own back command must have the same effect as the header button.
        screen = user.Do("back");
        Assert.Contains("Label \"Çalışan: Mehmet Kaya\"", screen);
        Assert.DoesNotContain("Rulman 6204", screen);
    }

    [Fact]
    public void J13_ARefreshRedirectAClosedModalAndAPullReloadThePage()
    {
        using var user = PhoneUser.OpenFromMenu(server.Address, "Stok Sayımı");
        // Say opens the counting form as a modal over the dashboard.
        Assert.StartsWith("== Dashboard, modal ==", user.Tap("TORSATRAButton \"Say\""));
        user.Type("placeholder \"0\"", "118");
        var screen = user.Tap("TORSATRAButton \"Kaydet\"");
        // Saving closes the modal, so the heading loses ", modal", and the row is reloaded with
        // the count of 118 and its new status.
        Assert.StartsWith("== Dashboard ==", screen);
        Assert.Contains("! toast: Vida M8 (Ana Depo): 118 Adet sayıldı.", screen);
        Assert.Contains("Label \"118\"", screen);
        Assert.Contains("Label \"Sayıldı\"", screen);

        screen = user.Tap("TORSATRAButton \"Onayla\"");
        Assert.Contains("Label \"Onaylandı\"", screen);

        // A second user counts the same row as 119 on the shared server and is disposed at the end
        // of the block.
        using (var other = PhoneUser.OpenFromMenu(server.Address, "Stok Sayımı"))
        {
            other.Tap("TORSATRAButton \"Say\"");
            other.Type("placeholder \"0\"", "119");
            Assert.Contains("Label \"119\"", other.Tap("TORSATRAButton \"Kaydet\""));
        }
        // "screen" only re-reads what is shown, so the first user's list still holds the old
        // value.
        Assert.DoesNotContain("Label \"119\"", user.Do("screen"));
        // Line("ListView") gives the list's line number; pulling on it reloads the list from the
        // server, and the reloaded list shows 119.
        screen = user.Do("pull " + user.Line("ListView"));
        Assert.Contains("Label \"119\"", screen);
    }

    [Fact]
    public void J35_TheTerminalsWorkerShowsInTheHeaderAndCanBeChangedOrLoggedOut()
    {
        using var user = new PhoneUser();
        user.LogIn(server.Address, "TRM01", "4826", "Terminal");
        var screen = WorkerLogIn(user, "1001", "1111");
        Assert.Contains("Label \"Mehmet Kaya\"", screen);
        // Changing the worker returns to the worker login, so the header no longer names the first
        // worker.
        screen = user.Tap("Button \"\\uf079\"");
        Assert.DoesNotContain("Mehmet Kaya", screen);
        screen = WorkerLogIn(user, "1002", "2222");
        Assert.Contains("Label \"Zeynep Arslan\"", screen);
        // Logging out the worker clears the header name and shows a toast.
        screen = user.Tap("Button \"\\uf2f5\"");
        Assert.DoesNotContain("Zeynep Arslan", screen);
        Assert.Contains("! toast: Çalışan çıkışı yapıldı.", screen);
    }

    [Fact]
    public void ARefreshKeepsTheURLAndALinkReplacesIt()
    {
        // A "refresh" target keeps the current URL, while any other target replaces it with the
        // target itself.
        Assert.Equal("/stok-sayimi", Util.ModifyUrl("/stok-sayimi", "refresh"));
        Assert.Equal("/stok-listesi", Util.ModifyUrl("/terminal-ana-sayfa", "/stok-listesi"));
    }

    [Fact]
    public void AMenuRowNamesItsItemAndASubRowItsParentToo()
    {
        // A row key without a dash names only the item, so "3" gives item 3 and no parent; "2-0"
        // is split into parent 2 and item 0.
        var item = new MenuListViewTappedEventArgs("3");
        Assert.Equal(3, item.ItemIndex);
        Assert.Null(item.ParentItemIndex);
        var subItem = new MenuListViewTappedEventArgs("2-0");
        Assert.Equal(2, subItem.ParentItemIndex);
        Assert.Equal(0, subItem.ItemIndex);
    }

    [Fact]
    public void ASelectedParentOpensItsSubMenuAndASelectedLeafIsHighlighted()
    {
        var parent = new MenuItem { ItemList = new System.Collections.Generic.List<MenuItem> { new MenuItem(), new MenuItem() } };
        Assert.False(parent.IsSubMenuVisible);
        parent.Selected = true;
        Assert.True(parent.IsSubMenuVisible);
        // An open parent's expected height is 45 plus 36 for each sub-item, which for these two
        // sub-items is 117.
        Assert.Equal(45 + 2 * 36, parent.HeightRequest);
        var leaf = new MenuItem { Selected = true };
        Assert.False(leaf.IsSubMenuVisible);
        // A selected leaf has no sub-menu to open and is highlighted with text colour 727cf5
        // instead.
        Assert.Equal(Xamarin.Forms.Color.FromHex("727cf5"), leaf.TextColor);
    }

    /// <summary>
    /// On the terminal's worker login page, a worker signs in with code and PIN.
    /// </summary>
    static string WorkerLogIn(PhoneUser user, string code, string pin)
    {
        user.Do("type " + (user.Line("Label \"Çalışan Kodu *\"") + 1) + " " + code);
        user.Do("type " + (user.Line("Label \"PIN *\"") + 1) + " " + pin);
        return user.Tap("TORSATRAButton \"Giriş\"");
    }
}
