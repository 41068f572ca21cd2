using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Phone;
using Xunit;

/// <summary>
/// A user at a phone: a new install of the app in a data folder of its own, on a device set to a
/// language, driven by the phone's commands. Lines are found by their text on the last screen.
/// </summary>
public sealed class PhoneUser : IDisposable
{
    readonly Func<string, string> phone;
    readonly string dataFolder = Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N"));
    readonly CultureInfo culture = CultureInfo.CurrentUICulture;

    public PhoneUser(string language = "tr-TR")
    {
        CultureInfo.CurrentUICulture = new CultureInfo(language);
        phone = PhoneHost.Start(dataFolder);
        Do("screen");
    }

    public string Screen { get; private set; }

    public string Do(string command)
    {
        Screen = phone(command);
        return Screen;
    }

    /// <summary>
    /// The number of the last screen's first line that holds the text.
    /// </summary>
    public int Line(string text)
    {
        string line = Screen.Split('\n').FirstOrDefault(l => l.Contains(text) && l.Length > 4 && char.IsDigit(l[2]));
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
    /// The settings view: the server's address, the app type, Save.
    /// </summary>
    public string Connect(string address, string appType = "One Screen")
    {
        Type("placeholder \"Sunucu Adresi:\"", address);
        Do("pick " + Line("TORSATRAPicker") + " \"" + appType + "\"");
        return Tap("Button \"KAYDET\"");
    }

    /// <summary>
    /// Connects and logs in; the splash notice that greets a One Screen user is closed.
    /// </summary>
    public string LogIn(string address, string user = "ayse.demir@example.com", string password = "Erp.2024", string appType = "One Screen")
    {
        Connect(address, appType);
        Type(appType == "Terminal" ? "placeholder \"Kod\"" : "placeholder \"E-posta Adresi veya Telefon\"", user);
        Type(appType == "Terminal" ? "placeholder \"PIN\"" : "placeholder \"Şifre\"", password);
        Tap("Button \"GİRİŞ\"");
        if (Screen.Contains("MobileAppSplashNotificationView"))
        {
            Tap("Button \"\\uf00d\"");
        }
        return Screen;
    }

    public void Dispose()
    {
        phone("quit");
        CultureInfo.CurrentUICulture = culture;
        Directory.Delete(dataFolder, true);
    }
}
