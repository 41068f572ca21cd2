// Stand-in for the Android phone that runs the app: its host (the launcher activity, the main
// thread, the platform) and its screen, which cannot be had here. It shows the screen as text and
// reads the user's commands from the console, one a line (DESIGN.md, "The phone's screen and
// commands"). Usage: Phone [data-folder]; the data folder holds the install's secure storage and
// downloads, and a new folder is a new install.
using System;
using System.IO;
using System.Text;
using Phone;

Console.OutputEncoding = Encoding.UTF8;
var dataFolder = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".onescreen-phone");
var phone = new PhoneScreen(dataFolder);
Console.Write(phone.Run("screen"));
while (true)
{
    Console.Write("> ");
    var command = Console.ReadLine();
    if (command == null)
    {
        break;
    }
    Console.Write(phone.Run(command));
    if (phone.Quit)
    {
        break;
    }
}
