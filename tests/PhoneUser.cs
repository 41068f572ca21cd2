using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Phone;
using Xunit;

/// <summary>
/// A user at a phone: a new install of the app in a data folder of its own, on a device set to a
/// language, driven by the phone's commands. Lines are found by their text on the last screen.
/// </summary>
public sealed class PhoneUser : IDisposable
{
    readonly Func<string, string> phone;
    public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N"));
    readonly CultureInfo culture = CultureInfo.CurrentUICulture;

    public PhoneUser(string language = "tr-TR")
    {
        CultureInfo.CurrentUICulture = new CultureInfo(language);
        phone = PhoneHost.Start(DataFolder);
        Do("screen");
    }

    public string Screen { get; private set; }

    public string Do(string command)
    {
        Screen = phone(command);
        return Screen;
    }

    /// <summary>
    /// The number of the last screen's first (or last) line that holds the text.
    /// </summary>
    public int Line(string text, bool last = false)
    {
        var lines = Screen.Split('\n').Where(l => l.Contains(text) && l.Length > 4 && char.IsDigit(l[2]));
        string line = last ? lines.LastOrDefault() : lines.FirstOrDefault();
        Assert.True(line != null, "No line holds " + text + " on\n" + Screen);
        return int.Parse(line.Substring(0, 4));
    }

    public string Tap(string text)
    {
        return Do("tap " + Line(text));
    }

    public string Type(string text, string value)
    {
        return Do("type " + Line(text) + " " + value);
    }

    public string Answer(string button)
    {
        return Do("answer \"" + button + "\"");
    }

    /// <summary>
    /// The settings view: the server's address, the app type, Save (its first button).
    /// </summary>
    public string Connect(string address, string appType = "One Screen")
    {
        Type("Entry \"", address);
        Do("pick " + Line("TORSATRAPicker") + " \"" + appType + "\"");
        return Tap("Button \"");
    }

    /// <summary>
    /// Connects (from the settings view) and logs in with the login view's two entries and its
    /// first button; the splash
    /// notice that greets a One Screen user is closed.
    /// </summary>
    public string LogIn(string address, string user = "ayse.demir@example.com", string password = "Erp.2024", string appType = "One Screen")
    {
        if (Screen.Contains("TORSATRAPicker"))
        {
            Connect(address, appType);
        }
        Type("Entry \"", user);
        Do("type " + (Line("Entry \"") + 1) + " " + password);
        Tap("Button \"");
        if (Screen.Contains("MobileAppSplashNotificationView"))
        {
            Tap("Button \"\\uf00d\"");
        }
        return Screen;
    }

    /// <summary>
    /// A new user who logs in and opens the side menu's page of that title.
    /// </summary>
    public static PhoneUser OpenFromMenu(string address, string title)
    {
        var user = new PhoneUser();
        user.LogIn(address);
        user.Tap("Button \"\\uf0c9\"");
        user.Tap(title);
        return user;
    }

    /// <summary>
    /// Reads the screen again until it holds the text (a reply the app waits for without a page).
    /// </summary>
    public void WaitFor(string text)
    {
        for (int i = 0; i < 50 && !Screen.Contains(text); i++)
        {
            Thread.Sleep(100);
            Do("screen");
        }
        Assert.Contains(text, Screen);
    }

    public void Dispose()
    {
        phone("quit");
        CultureInfo.CurrentUICulture = culture;
        Directory.Delete(DataFolder, true);
    }
}
