// Stand-in for the Android phone that runs the app (its host and its screen), which cannot be had
// here: it starts the activity marked MainLauncher, runs the main thread, does for the pages on
// screen what the Xamarin.Forms Android platform does (platform-enabled pages, the custom
// renderers, Appearing, focus, alerts), answers the plug-ins' device requests, and takes the
// user's typed commands. Screen.cs prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using dotMorten.Xamarin.Forms;
using Refractored.XamForms.PullToRefresh;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using Application = Xamarin.Forms.Application;

namespace Phone
{
    /// <summary>
    /// The phone: Run takes one command line and returns the screen after the app has settled.
    /// </summary>
    public sealed partial class PhoneScreen
    {
        const string Commands = "tap N|\"text\", type N text, pick N index|\"text\", date N yyyy-mm-dd, time N hh:mm, "
            + "answer \"button\", back, scan text, photo path, file path, location lat lon, js data, push url target, "
            + "pull N, wait seconds, screen, quit";

        static readonly TimeSpan Bound = TimeSpan.FromSeconds(20);

        readonly MainThread mainThread;
        readonly Activity activity;
        // The elements the platform has taken in, with the renderer of those that have one.
        readonly Dictionary<Element, IVisualElementRenderer> renderers = new Dictionary<Element, IVisualElementRenderer>();
        readonly List<object> dialogs = new List<object>();
        readonly List<Request> requests = new List<Request>();
        readonly List<string> notes = new List<string>();
        HashSet<Page> appeared = new HashSet<Page>();
        VisualElement focused;
        string position;

        /// <summary>
        /// Installs the app's data in dataFolder (a new folder is a new install) and starts it.
        /// </summary>
        public PhoneScreen(string dataFolder)
        {
            mainThread = new MainThread(e => Note("crash (the app would stop on a phone): " + Describe(e)));
            Directory.CreateDirectory(dataFolder);
            PhoneDevice.Phone.DataFolder = Path.GetFullPath(dataFolder);
            PhoneDevice.Phone.Ask = Ask;
            PhoneDevice.Phone.Tell = (kind, detail) => Note(kind + ": " + detail);
            Ticker.SetDefault(new StillTicker());
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => dialogs.Add(alert));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, sheet) => dialogs.Add(sheet));

            var previous = mainThread.Enter();
            try
            {
                var launcher = Assembly.Load("OneScreenERPMobileApp").GetTypes()
                    .Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                activity = (Activity)Activator.CreateInstance(launcher);
                PhoneDevice.Phone.AppVersion = activity.PackageManager.GetPackageInfo(activity.PackageName, PackageInfoFlags.None).VersionName;
                typeof(Activity).GetMethod("OnCreate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(activity, new object[] { null });
                // The push service gives the app's messaging service the device's token at start.
                foreach (var service in launcher.Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Firebase.Messaging.FirebaseMessagingService))))
                {
                    ((Firebase.Messaging.FirebaseMessagingService)Activator.CreateInstance(service)).OnNewToken("push-" + PhoneDevice.Phone.DeviceId);
                }
                Settle();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// True after the quit command.
        /// </summary>
        public bool Quit { get; private set; }

        /// <summary>
        /// Starts a phone and gives its commands as a function, for a caller in another
        /// AssemblyLoadContext (PhoneHost).
        /// </summary>
        public static Func<string, string> Open(string dataFolder)
        {
            return new PhoneScreen(dataFolder).Run;
        }

        /// <summary>
        /// Does one command, lets the app settle and returns the screen.
        /// </summary>
        public string Run(string command)
        {
            var previous = mainThread.Enter();
            try
            {
                Do(command.Trim());
                if (Quit)
                {
                    return "";
                }
                Settle();
                return Screen();
            }
            catch (CommandException e)
            {
                Note("? " + e.Message);
                return Screen();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        void Do(string command)
        {
            var space = command.IndexOf(' ');
            var verb = space < 0 ? command : command.Substring(0, space);
            var rest = space < 0 ? "" : command.Substring(space + 1).Trim();
            switch (verb)
            {
                case "":
                case "screen":
                    break;
                case "quit":
                    Quit = true;
                    break;
                case "tap":
                    Tap(rest);
                    break;
                case "type":
                    Type(Usable(First(ref rest)), Unquote(rest));
                    break;
                case "pick":
                    Pick(Usable(First(ref rest)), Unquote(rest));
                    break;
                case "date":
                    Date(Usable(First(ref rest)), rest);
                    break;
                case "time":
                    Time(Usable(First(ref rest)), rest);
                    break;
                case "pull":
                    Pull(Usable(rest));
                    break;
                case "answer":
                    Answer(Unquote(rest));
                    break;
                case "back":
                    mainThread.Run(Back);
                    break;
                case "scan":
                case "file":
                    Reply(verb, Unquote(rest));
                    break;
                case "photo":
                    Reply(verb, ExistingFile(Unquote(rest)));
                    break;
                case "location":
                    Locate(rest);
                    break;
                case "js":
                    Js(rest);
                    break;
                case "push":
                    Push(rest);
                    break;
                case "wait":
                    mainThread.Pump(TimeSpan.FromSeconds(Number(rest)));
                    break;
                default:
                    throw new CommandException("unknown command \"" + verb + "\"; the commands are: " + Commands);
            }
        }

        /// <summary>
        /// Runs the main thread until the app is idle, then does what the platform does for the
        /// pages now on screen, until that changes nothing more.
        /// </summary>
        void Settle()
        {
            for (int i = 0; i < 5; i++)
            {
                if (!mainThread.Settle(Bound))
                {
                    Note("the app is still busy after " + Bound.TotalSeconds + " s");
                    return;
                }
                if (!Attach())
                {
                    return;
                }
            }
        }

        /// <summary>
        /// As the Android platform renders the main page and the modal pages: each page is
        /// platform-enabled, each element whose type has a registered renderer gets one, and focus
        /// requests are answered; the pages that came into view get Appearing, those that left it
        /// Disappearing. True if anything changed.
        /// </summary>
        bool Attach()
        {
            var application = Application.Current;
            var roots = new List<Page> { application.MainPage };
            roots.AddRange(application.MainPage.Navigation.ModalStack);
            bool changed = false;
            foreach (var element in roots.SelectMany(Tree).ToList())
            {
                if (renderers.ContainsKey(element))
                {
                    continue;
                }
                changed = true;
                renderers[element] = null;
                if (element is Page page)
                {
                    page.IsPlatformEnabled = true;
                }
                if (element is VisualElement visual)
                {
                    visual.FocusChangeRequested += (sender, e) =>
                    {
                        Focus(e.Focus ? visual : focused == visual ? null : focused);
                        e.Result = true;
                    };
                    if (Registrar.Registered.GetHandlerTypeForObject(visual) != null)
                    {
                        mainThread.Run(() => renderers[element] = Platform.CreateRendererWithContext(visual, activity));
                    }
                }
            }
            var visible = new HashSet<Page>(Visible(roots.Last()));
            foreach (var page in appeared.Except(visible))
            {
                mainThread.Run(page.SendDisappearing);
            }
            foreach (var page in visible.Except(appeared))
            {
                mainThread.Run(page.SendAppearing);
            }
            changed |= !visible.SetEquals(appeared);
            appeared = visible;
            return changed;
        }

        /// <summary>
        /// An element and all below it, with a page's slide menu and popups.
        /// </summary>
        static IEnumerable<Element> Tree(Element root)
        {
            var tree = new[] { root }.Concat(((IElementController)root).Descendants());
            foreach (var element in tree.ToList())
            {
                yield return element;
                if (element is SlideOverKit.MenuContainerPage page)
                {
                    var extras = page.PopupViews.Values.Cast<Element>().Append(page.SlideMenu).Where(e => e != null);
                    foreach (var extra in extras.SelectMany(Tree))
                    {
                        yield return extra;
                    }
                }
            }
        }

        /// <summary>
        /// The pages in view under a root page: a master-detail (flyout) page shows its menu and
        /// its detail, a navigation or tabbed page its current page.
        /// </summary>
        static IEnumerable<Page> Visible(Page page)
        {
            yield return page;
            var inner = page is FlyoutPage shell ? new[] { shell.Flyout, shell.Detail }
                : page is IPageContainer<Page> container ? new[] { container.CurrentPage }
                : new Page[0];
            foreach (var below in inner.Where(p => p != null).SelectMany(Visible))
            {
                yield return below;
            }
        }

        /// <summary>
        /// Moves the focus to element (null: nowhere), as a native view taking focus does.
        /// </summary>
        void Focus(VisualElement element)
        {
            if (focused == element)
            {
                return;
            }
            var old = focused;
            focused = element;
            ((IElementController)old)?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            ((IElementController)element)?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
        }

        /// <summary>
        /// The line a command names, if the user can reach it: not covered, not disabled.
        /// </summary>
        Line Usable(string target)
        {
            var line = Find(target);
            return line.Element is VisualElement visual && !visual.IsEnabled
                ? throw new CommandException("line " + line.Number + " is disabled")
                : line;
        }

        void Tap(string target)
        {
            var line = Usable(target);
            if (line.Tap == null)
            {
                throw new CommandException("nothing happens on tapping line " + line.Number + " (pickers take pick, date and time)");
            }
            mainThread.Run(line.Tap);
        }

        /// <summary>
        /// The user taps a text field, types text a key at a time (the old text deleted first), and
        /// for an Entry or Editor presses Enter: the field loses focus and completes. An
        /// AutoSuggestBox opens its suggestions; a suggestion is then chosen with tap.
        /// </summary>
        void Type(Line line, string text)
        {
            var input = line.Element as InputView;
            var box = line.Element as AutoSuggestBox;
            if (input == null && box == null)
            {
                throw new CommandException("line " + line.Number + " is not a text field");
            }
            Action<string> key = input != null ? value => input.Text = value : (Action<string>)box.UserTypedText;
            var field = (VisualElement)input ?? box;
            mainThread.Run(() => Focus(field));
            if (!string.IsNullOrEmpty(input != null ? input.Text : box.Text))
            {
                mainThread.Run(() => key(""));
            }
            for (int i = 1; i <= text.Length; i++)
            {
                var value = text.Substring(0, i);
                mainThread.Run(() => key(value));
            }
            if (input is Entry || input is Editor)
            {
                mainThread.Run(() =>
                {
                    Focus(null);
                    (field as Entry)?.SendCompleted();
                    (field as Editor)?.SendCompleted();
                });
            }
        }

        /// <summary>
        /// Chooses an item of a picker: through the dialog its renderer opens on a click, where it
        /// has one, else as the picker's own dialog sets it.
        /// </summary>
        void Pick(Line line, string choice)
        {
            if (!(line.Element is Picker picker))
            {
                throw new CommandException("line " + line.Number + " is not a picker");
            }
            var items = picker.Items.ToList();
            int index = int.TryParse(choice, out var n) ? n : items.IndexOf(choice);
            if (index < 0)
            {
                index = items.FindIndex(i => i.Contains(choice, StringComparison.OrdinalIgnoreCase));
            }
            if (index < 0 || index >= items.Count)
            {
                var known = string.Join(", ", items.Select((t, i) => i + " \"" + t + "\""));
                throw new CommandException("the picker has no item " + choice + "; its items are " + known);
            }
            mainThread.Run(() =>
            {
                if (NativeControl(picker)?.PerformClick() == true && Dialog.Current?.IsShowing == true)
                {
                    var list = AndroidViews(Dialog.Current.ContentView).OfType<Android.Widget.ListView>().First();
                    list.PerformItemClick(null, index, index);
                }
                else
                {
                    picker.SelectedIndex = index;
                }
            });
        }

        /// <summary>
        /// Sets a date picker's date as its dialog does: the picker has the focus while the dialog
        /// is open, and choosing the date it already has changes nothing.
        /// </summary>
        void Date(Line line, string text)
        {
            if (!(line.Element is DatePicker picker))
            {
                throw new CommandException("line " + line.Number + " is not a date picker");
            }
            if (!DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
            {
                throw new CommandException("a date is yyyy-mm-dd");
            }
            mainThread.Run(() =>
            {
                Focus(picker);
                picker.Date = date;
                Focus(null);
            });
        }

        /// <summary>
        /// Sets a time picker's time as its dialog does: the picker has the focus while the dialog
        /// is open, and choosing the time it already has changes nothing.
        /// </summary>
        void Time(Line line, string text)
        {
            if (!(line.Element is TimePicker picker))
            {
                throw new CommandException("line " + line.Number + " is not a time picker");
            }
            if (!TimeSpan.TryParseExact(text, "hh\\:mm", CultureInfo.InvariantCulture, out var time))
            {
                throw new CommandException("a time is hh:mm");
            }
            mainThread.Run(() =>
            {
                Focus(picker);
                picker.Time = time;
                Focus(null);
            });
        }

        /// <summary>
        /// The user pulls down the list that holds the line, as a pull-to-refresh layout takes it.
        /// </summary>
        void Pull(Line line)
        {
            var list = line.Element;
            while (list != null && !(list is PullToRefreshLayout))
            {
                list = list.Parent;
            }
            if (list == null)
            {
                throw new CommandException("line " + line.Number + " is not in a list that can be pulled to refresh");
            }
            mainThread.Run(() =>
            {
                if (!((PullToRefreshLayout)list).Pull())
                {
                    Note("pull: the list does not refresh now (it is refreshing, or pulling is off)");
                }
            });
        }

        /// <summary>
        /// Answers the dialog on top (a permission request, an alert or an action sheet) with one
        /// of its buttons.
        /// </summary>
        void Answer(string button)
        {
            var top = dialogs.LastOrDefault() ?? throw new CommandException("no alert is open");
            var answers = Buttons(top);
            var answer = answers.FindIndex(b => string.Equals(b.Text, button, StringComparison.OrdinalIgnoreCase));
            if (answer < 0)
            {
                throw new CommandException("the buttons are " + string.Join(", ", answers.Select(b => "\"" + b.Text + "\"")));
            }
            mainThread.Run(answers[answer].Tap);
        }

        /// <summary>
        /// The buttons of an open dialog, in the order a phone shows them, each answering it.
        /// </summary>
        List<(string Text, Action Tap)> Buttons(object dialog)
        {
            var buttons = new List<(string, Action)>();
            void Add(string text, Action answer)
            {
                buttons.Add((text, () =>
                {
                    dialogs.Remove(dialog);
                    answer();
                }));
            }
            switch (dialog)
            {
                case Request permission:
                    Add("Allow", () => permission.Answer.TrySetResult("Granted"));
                    Add("Deny", () => permission.Answer.TrySetResult("Denied"));
                    break;
                case AlertArguments alert:
                    if (alert.Accept != null)
                    {
                        Add(alert.Accept, () => alert.SetResult(true));
                    }
                    Add(alert.Cancel, () => alert.SetResult(false));
                    break;
                case ActionSheetArguments sheet:
                    foreach (var text in (sheet.Buttons ?? new string[0]).Append(sheet.Destruction).Append(sheet.Cancel).Where(t => t != null))
                    {
                        Add(text, () => sheet.SetResult(text));
                    }
                    break;
            }
            return buttons;
        }

        /// <summary>
        /// The back key, as Android and the Forms platform take it: a device screen (camera,
        /// scanner, file picker) is cancelled, else an open dialog, else the page on top gets
        /// SendBackButtonPressed; if nothing takes it, the app goes to the background.
        /// </summary>
        void Back()
        {
            var request = requests.LastOrDefault();
            var dialog = dialogs.LastOrDefault();
            if (request != null)
            {
                requests.Remove(request);
                request.Answer.TrySetResult(null);
            }
            else if (dialog != null)
            {
                dialogs.Remove(dialog);
                (dialog as Request)?.Answer.TrySetResult("Denied");
                (dialog as AlertArguments)?.SetResult(false);
                (dialog as ActionSheetArguments)?.SetResult(null);
            }
            else if (Dialog.Current?.IsShowing == true)
            {
                Dialog.Current.Dismiss();
            }
            else if (!Top().SendBackButtonPressed())
            {
                Note("back: nothing in the app took it, so the app went to the background (on a phone the activity would close)");
            }
        }

        /// <summary>
        /// A plug-in asks the phone for what a device gives; the user answers with a command. A
        /// location is given at once once the phone has a position.
        /// </summary>
        Task<string> Ask(string kind, string detail)
        {
            if (kind == "location" && position != null)
            {
                return Task.FromResult(position);
            }
            var request = new Request(kind, detail);
            if (kind == "permission")
            {
                dialogs.Add(request);
            }
            else
            {
                requests.Add(request);
            }
            return request.Answer.Task;
        }

        /// <summary>
        /// Answers the pending requests of a kind (a photo, a file, a scan, a location).
        /// </summary>
        void Reply(string kind, string answer)
        {
            var pending = requests.Where(r => r.Kind == kind).ToList();
            if (pending.Count == 0 && kind != "location")
            {
                throw new CommandException("nothing asks for a " + kind);
            }
            mainThread.Run(() =>
            {
                foreach (var request in kind == "location" ? pending : pending.Take(1))
                {
                    requests.Remove(request);
                    request.Answer.TrySetResult(answer);
                }
            });
        }

        void Locate(string text)
        {
            var parts = text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2 || !parts.All(p => double.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
            {
                throw new CommandException("a location is \"lat lon\", e.g. location 41.0082 28.9784");
            }
            position = parts[0] + " " + parts[1];
            Reply("location", position);
        }

        /// <summary>
        /// The user taps a push notification: Android hands the running single-top activity an
        /// intent with the notification's page and target as extras.
        /// </summary>
        void Push(string text)
        {
            var url = First(ref text);
            var intent = new Android.Content.Intent().PutExtra("PageUrl", url).PutExtra("Target", Unquote(text));
            mainThread.Run(() => typeof(Activity).GetMethod("OnNewIntent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(activity, new object[] { intent }));
        }

        /// <summary>
        /// The script of the web page on screen calls jsBridge.InvokeExecuteJSAction(data).
        /// </summary>
        void Js(string data)
        {
            var web = lines.Select(l => l.Element).OfType<WebView>().Select(NativeControl).OfType<Android.Webkit.WebView>().FirstOrDefault()
                ?? throw new CommandException("no web page is on the screen");
            mainThread.Run(() => web.CallJavascriptInterface("jsBridge", "InvokeExecuteJSAction", data));
        }

        /// <summary>
        /// The native control of an element's renderer, if it has one.
        /// </summary>
        Android.Views.View NativeControl(Element element)
        {
            return renderers.TryGetValue(element, out var renderer) && renderer?.View is Android.Views.ViewGroup group && group.ChildCount > 0
                ? group.GetChildAt(0)
                : null;
        }

        /// <summary>
        /// A view and all the views below it.
        /// </summary>
        static IEnumerable<Android.Views.View> AndroidViews(Android.Views.View view)
        {
            yield return view;
            if (view is Android.Views.ViewGroup group)
            {
                for (int i = 0; i < group.ChildCount; i++)
                {
                    foreach (var below in AndroidViews(group.GetChildAt(i)))
                    {
                        yield return below;
                    }
                }
            }
        }

        /// <summary>
        /// The page on top: the last modal page, else the main page.
        /// </summary>
        static Page Top()
        {
            return Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() ?? Application.Current.MainPage;
        }

        static string First(ref string rest)
        {
            var space = rest.IndexOf(' ');
            var first = space < 0 ? rest : rest.Substring(0, space);
            rest = space < 0 ? "" : rest.Substring(space + 1).Trim();
            return first;
        }

        static string Unquote(string text)
        {
            return text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
        }

        static double Number(string text)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) && n >= 0
                ? n
                : throw new CommandException("a number of seconds is wanted");
        }

        static string ExistingFile(string path)
        {
            return File.Exists(path) ? Path.GetFullPath(path) : throw new CommandException("there is no file " + path);
        }

        void Note(string text)
        {
            lock (notes)
            {
                notes.Add(text);
            }
        }

        /// <summary>
        /// An exception's type and message, and the method of the app or its stand-ins it came from.
        /// </summary>
        static string Describe(Exception e)
        {
            e = (e as TargetInvocationException)?.InnerException ?? e;
            var frame = new System.Diagnostics.StackTrace(e).GetFrames()
                .Select(f => f.GetMethod())
                .FirstOrDefault(m => m?.DeclaringType != null && !m.DeclaringType.FullName.StartsWith("System.")
                    && !m.DeclaringType.FullName.StartsWith("Xamarin.Forms."));
            return e.GetType().Name + ": " + e.Message + (frame == null ? "" : " (in " + frame.DeclaringType.FullName + "." + frame.Name + ")");
        }

        /// <summary>
        /// A device request of a plug-in, waiting for the user's answer.
        /// </summary>
        sealed class Request
        {
            public Request(string kind, string detail)
            {
                Kind = kind;
                Detail = detail;
            }

            public string Kind { get; }

            public string Detail { get; }

            public TaskCompletionSource<string> Answer { get; } = new TaskCompletionSource<string>();
        }

        /// <summary>
        /// A command the phone cannot do as given.
        /// </summary>
        sealed class CommandException : Exception
        {
            public CommandException(string message) : base(message)
            {
            }
        }

        /// <summary>
        /// The phone runs with animations off (as Android's developer option does): an animation
        /// ends at once.
        /// </summary>
        sealed class StillTicker : Ticker
        {
            public override bool SystemEnabled => false;

            protected override void EnableTimer()
            {
            }

            protected override void DisableTimer()
            {
            }
        }
    }
}
