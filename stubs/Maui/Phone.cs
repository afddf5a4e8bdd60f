// Stand-in for the phone LocoMark runs on (its screen and touch), driven from a console: it starts the MauiApp on one
// UI thread with a SynchronizationContext and reads one command a line (see README "Console phone"). Alerts and action
// sheets print themselves and take the next input line as the button tapped. The tests drive this same class.
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui.Devices
{
    public class Phone : SynchronizationContext
    {
        public const double ScreenWidth = 412;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly BlockingCollection<(SendOrPostCallback Callback, object State)> queue = new();
        readonly TextReader input;
        readonly TextWriter output;
        Application application;

        /// <summary>
        /// This Current is the last Phone constructed, whatever the calling thread.
        /// SynchronizationContext.Current, which it hides, gives the calling thread's context
        /// instead.
        /// </summary>
        public static new Phone Current { get; private set; }
        public bool Ended { get; private set; }
        Page Page => application.MainPage is Shell shell ? shell.CurrentPage : application.MainPage;

        public Phone(MauiApp app, TextReader input, TextWriter output)
        {
            Current = this;
            this.input = input;
            this.output = output;
            Geolocation.SetFix(null, notify: false);
            OnUi(() =>
            {
                application = app.Services.GetRequiredService<Application>();
                application.Services = app.Services;
                application.MainPage.WindowWidth = ScreenWidth;
                if (application.MainPage is Shell shell) shell.Start();
                else application.MainPage.SendAppearing();
            });
        }

        // Reads and runs commands until the input ends or the app quits.
        public void Run()
        {
            string line;
            while (!Ended && (line = input.ReadLine()) != null) OnUi(() => Command(line));
        }

        public static void Print(string line) => (Current?.output ?? Console.Out).WriteLine(line);

        internal void Quit()
        {
            Ended = true;
            Print("app quit");
        }

        internal Task<bool> Alert(string title, string message, string accept, string cancel)
        {
            Print($"alert: {title} | {message?.Replace("\n", "\\n")} | {(accept == null ? "" : accept + " / ")}{cancel}");
            return Task.FromResult(accept != null && Answer() == accept);
        }

        internal Task<string> ActionSheet(string title, string cancel, string destruction, string[] buttons)
        {
            Print($"sheet: {title} | {string.Join(" / ", buttons)} | {cancel}");
            var answer = Answer();
            return Task.FromResult(buttons.Contains(answer) || (answer == destruction && answer != "") ? answer : cancel);
        }

        string Answer() => input.ReadLine()?.Trim();

        /// <summary>
        /// Post only queues the callback, which runs when OnUi or Pump takes it on the driving
        /// thread. The base SynchronizationContext would run it on the thread pool.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));
        /// <summary>
        /// CreateCopy returns this same instance, so every copy shares its queue. The base class
        /// returns a new, separate context.
        /// </summary>
        public override SynchronizationContext CreateCopy() => this;

        void OnUi(Action action)
        {
            var previous = SynchronizationContext.Current;
            SetSynchronizationContext(this);
            try
            {
                for (int i = 0; i < 10000 && queue.TryTake(out var ready); i++) Guard(() => ready.Callback(ready.State));
                Guard(action);
                Pump(TimeSpan.FromMilliseconds(30));
            }
            finally { SetSynchronizationContext(previous); }
        }

        // Time passes: runs the app's continuations as they come, until the time is up.
        void Pump(TimeSpan time)
        {
            var end = DateTime.UtcNow + time;
            while (!Ended)
            {
                var left = end - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !queue.TryTake(out var item, left)) break;
                Guard(() => item.Callback(item.State));
            }
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Print($"crash: {e.GetType().Name}: {e.Message}"); }
        }

        void Command(string line)
        {
            var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts[0].StartsWith('#')) return;
            switch (parts[0])
            {
                case "tap": Tap(parts[1]); break;
                case "type":
                    if (Touch(parts[1]) is InputView entry) entry.Text = parts.Length > 2 ? parts[2] : "";
                    break;
                case "slide":
                    if (Touch(parts[1]) is Slider slider)
                    {
                        slider.Value = double.Parse(parts[2], Inv);
                        slider.SendDragCompleted();
                    }
                    break;
                case "swipe":
                    var direction = Enum.Parse<SwipeDirection>(parts[2], true);
                    if (Touch(parts[1]) is View swiped)
                        foreach (var swipe in swiped.GestureRecognizers.OfType<SwipeGestureRecognizer>().Where(g => g.Direction.HasFlag(direction)))
                            swipe.SendSwiped(swiped, direction);
                    break;
                case "gps":
                    Geolocation.SetFix(parts[1] == "off" ? null : new Location(double.Parse(parts[1], Inv), double.Parse(parts[2], Inv)));
                    break;
                case "back":
                    if (!(application.MainPage is Shell shell && shell.Pop())) Page.SendBackButtonPressed();
                    break;
                case "wait": Pump(TimeSpan.FromSeconds(double.Parse(parts[1], Inv))); break;
                case "show": Show(); break;
                default: Print("unknown command: " + line); break;
            }
        }

        void Tap(string name)
        {
            switch (Touch(name))
            {
                case Button button: button.SendClicked(); break;
                case ImageButton imageButton: imageButton.SendClicked(); break;
                case View view:
                    foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>()) tap.SendTapped(view);
                    break;
            }
        }

        // The view a field of the current page names ("name" or "name[i]"), if it is on screen.
        VisualElement Touch(string name)
        {
            var match = Regex.Match(name, @"^(\w+)(?:\[(\d+)\])?$");
            var value = Page.GetType().GetField(match.Groups[1].Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(Page);
            if (match.Groups[2].Success)
            {
                var index = int.Parse(match.Groups[2].Value);
                value = value is Array array && index < array.Length ? array.GetValue(index) : null;
            }
            if (value is not VisualElement view) Print("no such view: " + name);
            else if (!OnScreen(view)) Print("not on screen: " + name);
            else return view;
            return null;
        }

        static bool Shown(VisualElement v) => v.IsVisible && v.Opacity > 0 && v.Scale > 0.05 && v.ScaleY > 0.05
            && Math.Abs(v.TranslationX) < 5000 && Math.Abs(v.TranslationY) < 5000;

        bool OnScreen(VisualElement view)
        {
            for (Element e = view; e != null; e = e.Parent)
            {
                if (e is VisualElement v && !Shown(v)) return false;
                if (e == Page) return true;
            }
            return false;
        }

        // Prints the current page's visible views, one a line: name, type and its Text/Value/Source
        // (a Border's stroke colour, a Map's type and the region it was last moved to), and how far it has turned.
        void Show()
        {
            var names = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
            foreach (var field in Page.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var value = field.GetValue(Page);
                if (value is VisualElement) names.TryAdd(value, field.Name);
                else if (value is VisualElement[] array)
                    for (int i = 0; i < array.Length; i++)
                        if (array[i] != null) names.TryAdd(array[i], $"{field.Name}[{i}]");
            }
            Print("page " + Page.GetType().Name);
            Visit(Page, 0);

            void Visit(VisualElement view, int depth)
            {
                if (!Shown(view)) return;
                names.TryGetValue(view, out var name);
                var detail = view switch
                {
                    Label l => l.Text,
                    Button b => b.Text,
                    InputView i => i.Text,
                    Slider s => s.Value.ToString(Inv),
                    Image i => i.Source?.ToString(),
                    ImageButton i => i.Source?.ToString(),
                    Border b => (b.Stroke as SolidColorBrush)?.Color.ToArgbHex(true),
                    Map m => m.MapType + (m.VisibleRegion == null ? "" : string.Format(Inv, " centre {0},{1} radius {2}km",
                        m.VisibleRegion.Center.Latitude, m.VisibleRegion.Center.Longitude, m.VisibleRegion.Radius.Kilometers)),
                    _ => null,
                };
                var printed = view != Page && (name != null || !string.IsNullOrEmpty(detail));
                var turned = view.Rotation != 0 || view.RotationX != 0 || view.RotationY != 0
                    ? string.Format(Inv, " (turned {0:0.#},{1:0.#},{2:0.#})", view.Rotation, view.RotationX, view.RotationY) : "";
                if (printed)
                    Print($"{new string(' ', 2 * depth)}{name ?? "-"} {view.GetType().Name}{(detail == null ? "" : ": " + detail.Replace("\n", "\\n"))}{turned}");
                var children = view switch
                {
                    Layout layout => layout.Children.Cast<VisualElement>(),
                    Border border => new[] { border.Content },
                    ScrollView scroll => new[] { scroll.Content },
                    ContentPage page => new[] { page.Content },
                    _ => Array.Empty<VisualElement>(),
                };
                foreach (var child in children.Where(c => c != null)) Visit(child, printed ? depth + 1 : depth);
            }
        }
    }
}
