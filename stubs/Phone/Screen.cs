// Stand-in plumbing of the phone (stubs/Phone): the screen as text. The first line is the page
// in view; then each visible element on a numbered line, indented by depth, with its type and
// its text, placeholder, value or state, and the background painted on a bar, a tab or a badge (a
// label framed); then what lies on top (popups, the slide menu, dialogs, alerts, device
// requests); then what the phone was told since the last screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using dotMorten.Xamarin.Forms;
using SlideOverKit;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using InputKit = Plugin.InputKit.Shared.Controls;

namespace Phone
{
    public sealed partial class PhoneScreen
    {
        List<Line> lines = new List<Line>();

        // The lines of the page under a dialog, an alert or a device screen, out of the user's reach.
        int covered;

        /// <summary>
        /// Prints the screen and keeps its lines for the next command.
        /// </summary>
        string Screen()
        {
            var page = Shown(Top());
            var found = new List<Line>();
            foreach (var child in ((IElementController)page).LogicalChildren)
            {
                Walk(child, 0, found);
            }
            if (page is MenuContainerPage menuPage)
            {
                foreach (var popup in menuPage.PopupViews.Where(p => p.Value.IsShown))
                {
                    found.Add(new Line(0, "Popup " + Quote(popup.Key), popup.Value, null));
                    Walk(popup.Value.Content, 1, found);
                }
                if (menuPage.SlideMenu?.IsShown == true)
                {
                    found.Add(new Line(0, "SlideMenu " + menuPage.SlideMenu.GetType().Name, menuPage.SlideMenu, null));
                    Walk(menuPage.SlideMenu.Content, 1, found);
                }
            }
            covered = Dialog.Current?.IsShowing == true || dialogs.Count > 0 || requests.Count > 0 ? found.Count : 0;
            if (Dialog.Current?.IsShowing == true)
            {
                found.Add(new Line(0, "Dialog", null, null));
                AndroidLines(Dialog.Current.ContentView, found);
            }
            foreach (var dialog in dialogs)
            {
                found.Add(new Line(0, Heading(dialog), null, null));
                found.AddRange(Buttons(dialog).Select(b => new Line(1, "Button " + Quote(b.Text), null, b.Tap)));
            }
            foreach (var group in requests.GroupBy(r => (r.Kind, r.Detail)))
            {
                var count = group.Count() > 1 ? " (" + group.Count() + " times)" : "";
                var answer = group.Key.Kind == "location" ? "location LAT LON" : group.Key.Kind == "scan" ? "scan TEXT" : group.Key.Kind + " PATH";
                var request = "Request " + group.Key.Kind + " " + Quote(group.Key.Detail) + count + ": answer with " + answer + ", or back";
                found.Add(new Line(0, request, null, null));
            }

            lines = found;
            var text = new StringBuilder();
            text.AppendLine("== " + Title(page) + " ==");
            for (int i = 0; i < lines.Count; i++)
            {
                lines[i].Number = i + 1;
                text.AppendLine((i + 1).ToString().PadLeft(3) + " " + new string(' ', 2 * lines[i].Depth) + lines[i].Text);
            }
            lock (notes)
            {
                foreach (var note in notes)
                {
                    text.AppendLine(note.StartsWith("? ") ? note : "! " + note);
                }
                notes.Clear();
            }
            return text.ToString();
        }

        /// <summary>
        /// The page that fills the screen: a master-detail page shows its menu while presented,
        /// else its detail; a navigation or tabbed page its current page.
        /// </summary>
        static Page Shown(Page page)
        {
            return page is FlyoutPage shell ? Shown(shell.IsPresented ? shell.Flyout : shell.Detail)
                : page is IPageContainer<Page> container && container.CurrentPage != null ? Shown(container.CurrentPage)
                : page;
        }

        static string Title(Page page)
        {
            var type = page.GetType().Name;
            var title = string.IsNullOrEmpty(page.Title) ? type : page.Title + " (" + type + ")";
            return title + (page.Navigation.ModalStack.Contains(page) ? ", modal" : "") + (page.IsBusy ? ", busy" : "");
        }

        /// <summary>
        /// Adds the lines of an element and those below it. A layout shows as its type; one with a
        /// single line below it, or none, is left out; a tappable layout with no control inside is
        /// one line with its texts.
        /// </summary>
        void Walk(Element element, int depth, List<Line> into)
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }
            var tap = Tap(element);
            var tappable = Taps(element).Any();
            if (element is Layout && !(tappable && !HasControl(element)))
            {
                var inner = new List<Line>();
                foreach (var child in ((IElementController)element).LogicalChildren)
                {
                    Walk(child, depth + 1, inner);
                }
                if (!tappable && inner.Count(l => l.Depth == depth + 1) <= 1)
                {
                    inner.ForEach(l => l.Depth--);
                    into.AddRange(inner);
                    return;
                }
                into.Add(new Line(depth, element.GetType().Name + Background((Layout)element), element, tap));
                into.AddRange(inner);
                return;
            }
            var text = element is Layout ? element.GetType().Name + " " + Quote(Texts(element)) : Describe(element, tappable);
            if (text != null)
            {
                into.Add(new Line(depth, text, element, tap));
            }
            if (element is ListView list)
            {
                Rows(list, depth + 1, into);
            }
            if (element is WebView && NativeControl(element) is Android.Webkit.WebView page)
            {
                // The page's links; tapping one follows it, as a touch on the page does.
                into.AddRange(page.Links.Select(l => new Line(depth + 1, "Link " + Quote(l.Key) + " " + l.Value, null, () => page.FollowLink(l.Value))));
            }
            if (element is AutoSuggestBox box && box.IsSuggestionListOpen && box.ItemsSource != null)
            {
                foreach (var item in box.ItemsSource.Cast<object>().ToList())
                {
                    var suggestion = AutoSuggestBox.GetMemberText(item, box.DisplayMemberPath);
                    into.Add(new Line(depth + 1, "Suggestion " + Quote(suggestion), null, () => box.UserChoseSuggestion(item)));
                }
            }
        }

        /// <summary>
        /// A list's rows; tapping one taps the row, as the list's native view does.
        /// </summary>
        void Rows(ListView list, int depth, List<Line> into)
        {
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (int i = 0; i < cells.Count; i++)
            {
                var cell = cells[i];
                var index = i;
                Action tap = () => list.NotifyRowTapped(index, cell);
                var view = (cell as ViewCell)?.View;
                if (view != null && HasControl(view))
                {
                    into.Add(new Line(depth, "Row", null, tap));
                    Walk(view, depth + 1, into);
                }
                else
                {
                    var text = cell is TextCell textCell ? textCell.Text + " " + textCell.Detail : Texts(view);
                    into.Add(new Line(depth, "Row " + Quote(text.Trim()), null, tap));
                }
            }
        }

        /// <summary>
        /// An element's line: its type and its text, placeholder, value or state; null for an
        /// element that shows nothing.
        /// </summary>
        string Describe(Element element, bool tappable)
        {
            var type = element.GetType().Name;
            var state = element is VisualElement visual && !visual.IsEnabled ? " disabled" : "";
            state += element == focused ? " focused" : "";
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText?.ToString() ?? label.Text;
                    return string.IsNullOrEmpty(text) && !tappable ? null : type + " " + Quote(text) + (label.Parent is Frame ? " framed" : "") + Background(label);
                case Button button:
                    return type + " " + Quote(button.Text) + state;
                case Entry entry:
                    var shown = entry.IsPassword ? new string('•', entry.Text?.Length ?? 0) : entry.Text;
                    return type + " " + Quote(shown) + Placeholder(entry.Placeholder) + state;
                case InputView input:
                    return type + " " + Quote(input.Text) + Placeholder((input as Editor)?.Placeholder) + state;
                case AutoSuggestBox box:
                    return type + " " + Quote(box.Text) + Placeholder(box.PlaceholderText) + state;
                case Picker picker:
                    var index = picker.SelectedIndex;
                    var chosen = index >= 0 && index < picker.Items.Count ? picker.Items[index] : "";
                    return type + " " + Quote(chosen) + (string.IsNullOrEmpty(picker.Title) ? "" : " title " + Quote(picker.Title)) + state;
                case DatePicker date:
                    return type + " " + Quote(date.Date.ToString(date.Format)) + state;
                case TimePicker time:
                    return type + " " + Quote(DateTime.Today.Add(time.Time).ToString(time.Format)) + state;
                case Switch toggle:
                    return type + (toggle.IsToggled ? " on" : " off") + state;
                case CheckBox check:
                    return type + (check.IsChecked ? " checked" : " unchecked") + state;
                case InputKit.CheckBox check:
                    return type + " " + Quote(check.Text) + (check.IsChecked ? " checked" : " unchecked");
                case InputKit.RadioButton radio:
                    return type + " " + Quote(radio.Text) + (radio.IsChecked ? " selected" : " unselected");
                case RadioButton radio:
                    return type + " " + Quote(radio.Content?.ToString()) + (radio.IsChecked ? " selected" : " unselected") + state;
                case Image image:
                    return image.Source == null && !tappable ? null : type + " " + Quote(Source(image.Source));
                case WebView web:
                    var native = NativeControl(web) as Android.Webkit.WebView;
                    return type + " " + Quote(native?.Title) + " " + (native?.Url ?? (web.Source as UrlWebViewSource)?.Url);
                case ActivityIndicator spinner:
                    return spinner.IsRunning ? type + " running" : null;
                case BoxView _:
                    return tappable ? type : null;
                default:
                    return type + state;
            }
        }

        /// <summary>
        /// The background the app paints as a mark: a layout's brush (a themed bar; a gradient as
        /// its colours in order) or a label's colour (a selected tab, a badge); "" for none.
        /// </summary>
        static string Background(VisualElement element)
        {
            var colors = new List<Color>();
            if (element.Background is GradientBrush gradient)
            {
                colors.AddRange(gradient.GradientStops.Select(s => s.Color));
            }
            else if (element.Background is SolidColorBrush solid && !solid.Color.IsDefault)
            {
                colors.Add(solid.Color);
            }
            else if (element is Label && !element.BackgroundColor.IsDefault)
            {
                colors.Add(element.BackgroundColor);
            }
            var hex = colors.Select(c => "#" + string.Concat(new[] { c.R, c.G, c.B }.Select(v => ((int)Math.Round(v * 255)).ToString("X2"))));
            return colors.Count == 0 ? "" : " background " + string.Join(" > ", hex);
        }

        /// <summary>
        /// The texts of the labels and buttons in an element, in order.
        /// </summary>
        static string Texts(Element element)
        {
            var texts = new[] { element }.Concat(((IElementController)element).Descendants())
                .Where(e => Shows(e))
                .Select(e => e is Label label ? label.FormattedText?.ToString() ?? label.Text : (e as Button)?.Text)
                .Where(t => !string.IsNullOrEmpty(t));
            return string.Join(" ", texts);
        }

        /// <summary>
        /// Whether an element below a layout has a control of its own (which then gets a line).
        /// </summary>
        static bool HasControl(Element element)
        {
            return ((IElementController)element).Descendants().Any(e => Shows(e) && (Taps(e).Any()
                || e is Button || e is ImageButton || e is InputView || e is Picker || e is DatePicker || e is TimePicker || e is Switch
                || e is CheckBox || e is RadioButton || e is Slider || e is Stepper || e is ListView || e is WebView || e is AutoSuggestBox));
        }

        /// <summary>
        /// Whether an element and all above it up to its page are visible.
        /// </summary>
        static bool Shows(Element element)
        {
            for (var e = element; e != null && !(e is Page); e = e.Parent)
            {
                if (e is VisualElement visual && !visual.IsVisible)
                {
                    return false;
                }
            }
            return true;
        }

        static IEnumerable<TapGestureRecognizer> Taps(Element element)
        {
            return (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>() ?? Enumerable.Empty<TapGestureRecognizer>();
        }

        /// <summary>
        /// What a tap on an element does, as its native view does it: its tap gestures, else a
        /// button's click, a switch's or check box's toggle, a text field's focus, the dialog a
        /// picker's renderer opens; else a tap on the element above it.
        /// </summary>
        Action Tap(Element element)
        {
            for (var e = element; e != null && !(e is Page); e = e.Parent)
            {
                var view = e as View;
                var taps = Taps(e).ToList();
                if (taps.Count > 0)
                {
                    return () => taps.ForEach(t => t.SendTapped(view));
                }
                switch (e)
                {
                    case Button button:
                        return button.SendClicked;
                    case ImageButton imageButton:
                        return imageButton.SendClicked;
                    case Switch toggle:
                        return () => toggle.IsToggled = !toggle.IsToggled;
                    case CheckBox check:
                        return () => check.IsChecked = !check.IsChecked;
                    case RadioButton radio:
                        return () => radio.IsChecked = true;
                    case InputView _:
                    case AutoSuggestBox _:
                        return () => Focus(view);
                    case Picker picker when NativeControl(picker) != null:
                        return () => NativeControl(picker).PerformClick();
                    case Picker _:
                    case DatePicker _:
                    case TimePicker _:
                        return null;
                }
            }
            return null;
        }

        /// <summary>
        /// The lines of a native dialog's views: its texts and its list's items.
        /// </summary>
        static void AndroidLines(Android.Views.View content, List<Line> into)
        {
            foreach (var view in AndroidViews(content))
            {
                if (view is Android.Widget.ListView list && list.Adapter != null)
                {
                    var getItem = list.Adapter.GetType().GetMethod("GetItem");
                    for (int i = 0; i < list.Adapter.Count; i++)
                    {
                        var position = i;
                        var item = getItem?.Invoke(list.Adapter, new object[] { i })?.ToString();
                        into.Add(new Line(1, "Item " + Quote(item), null, () => list.PerformItemClick(null, position, position)));
                    }
                }
                else if (view is Android.Widget.TextView textView && !string.IsNullOrEmpty(textView.Text))
                {
                    into.Add(new Line(1, "TextView " + Quote(textView.Text), null, () => textView.PerformClick()));
                }
            }
        }

        static string Heading(object dialog)
        {
            switch (dialog)
            {
                case AlertArguments alert:
                    return "Alert" + (string.IsNullOrEmpty(alert.Title) ? "" : " " + Quote(alert.Title)) + " " + Quote(alert.Message);
                case ActionSheetArguments sheet:
                    return "ActionSheet " + Quote(sheet.Title);
                default:
                    return "Permission " + Quote(((Request)dialog).Detail);
            }
        }

        static string Placeholder(string placeholder)
        {
            return string.IsNullOrEmpty(placeholder) ? "" : " placeholder " + Quote(placeholder);
        }

        static string Source(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file:
                    return file.File;
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                case FontImageSource font:
                    return font.Glyph;
                default:
                    return source?.GetType().Name;
            }
        }

        /// <summary>
        /// Text in quotes, on one line; icon-font characters (private use) as \uXXXX.
        /// </summary>
        static string Quote(string text)
        {
            var quoted = new StringBuilder("\"");
            foreach (var c in text ?? "")
            {
                quoted.Append(c == '\n' ? "\\n" : c == '\r' ? "" : c >= '\uE000' && c <= '\uF8FF' ? "\\u" + ((int)c).ToString("x4") : c.ToString());
            }
            return quoted.Append('"').ToString();
        }

        /// <summary>
        /// The line of the last screen that a command names: by number, or by text (a quoted text
        /// on the line equal to it, else the first line holding it).
        /// </summary>
        Line Find(string target)
        {
            var text = Unquote(target);
            var line = int.TryParse(target, out var number)
                ? number >= 1 && number <= lines.Count ? lines[number - 1] : throw new CommandException("the screen has no line " + number)
                : lines.FirstOrDefault(l => l.Text.Contains(Quote(text)))
                    ?? lines.FirstOrDefault(l => l.Text.Contains(text, StringComparison.OrdinalIgnoreCase))
                    ?? throw new CommandException("no line of the screen shows \"" + text + "\"");
            return line.Number > covered
                ? line
                : throw new CommandException("line " + line.Number + " is covered by what is on top: answer it, or back");
        }

        /// <summary>
        /// A numbered line of the screen: what it shows and what a tap on it does.
        /// </summary>
        sealed class Line
        {
            public Line(int depth, string text, Element element, Action tap)
            {
                Depth = depth;
                Text = text;
                Element = element;
                Tap = tap;
            }

            public int Number { get; set; }

            public int Depth { get; set; }

            public string Text { get; }

            public Element Element { get; }

            public Action Tap { get; }
        }
    }
}
