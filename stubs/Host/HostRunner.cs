// Stand-in for the phone: what the Android head's MainActivity and the Forms platform do (platform
// services, push token, store page, alerts, links, shares, starting App against the server
// stand-in), and a person's hands and eyes: a command in, the screen out (see Help).
//   var host = new HostRunner(); host.Start(); string screen = host.Run("tap SEARCH"); host.Dispose();
using System.Text;
using PriraTia;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class HostRunner : IDisposable
    {
        public const string Help = @"commands, one a line:
      tap <name or text>     press a button or a view that takes taps (on an alert: its button)
      focus <field>          put the cursor in a field
      type <field> <text>    set a field's text
      date <yyyy-MM-dd>      set the date picker
      pick <n>               tap list row #n
      swipe <n> right|left   swipe row #n (right opens its left items, left its right ones)
      next                   next carousel slide
      tab <n>                switch to tab n
      back                   the phone's back button
      yes | no               answer the open alert
      sleep | resume         send the app to the background and back
      help | quit";

        static readonly object Sync = new();
        static HostRunner current;
        readonly StringBuilder output = new();
        readonly List<AlertArguments> alerts = new();
        readonly string apiUrl;
        UiLoop loop;

        /// <summary>apiUrl: a backend already running; null starts the server stand-in.</summary>
        public HostRunner(string apiUrl = null) => this.apiUrl = apiUrl;

        public global::Server.BackendServer Server { get; private set; }

        public App App { get; private set; }

        /// <summary>A line for what the next Start or Run returns.</summary>
        public static void Log(string line)
        {
            lock (Sync)
                current?.output.AppendLine(line);
        }

        /// <summary>Starts a fresh app (the server stays) and returns the first screen.</summary>
        public string Start()
        {
            StopApp();
            current = this;
            var pages = new PageTracker();
            loop = new UiLoop(e => Log(Describe(e)), () => pages.Sync(App));
            if (apiUrl == null)
                Server = Server ?? global::Server.BackendServer.Start(0);
            string url = apiUrl ?? Server.Url;
            loop.Enqueue(() =>
            {
                Device.PlatformServices = new HostPlatformServices(loop);
                Device.Info = new HostDeviceInfo(1080, 1920);
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, HostResources>();
                DependencyService.Register<IReviewPage, HostReviewPage>();
                Share.Handler = r =>
                {
                    Log("[share] " + string.Join(" | ", new[] { r.Title, r.Text, r.Uri }.Where(s => !string.IsNullOrEmpty(s))));
                    return Task.CompletedTask;
                };
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => alerts.Add(args));
                App.ApiUrl = url;
                App.AnalyticsUrl = url + "analytics";
                // Screen size, device id and culture are fixed for every run, unlike on a phone;
                // with en_US, GetDeviceInfo reports language en and country US.
                App.ScreenWidth = 1080;
                App.ScreenHeight = 1920;
                App.DeviceID = "a1b2c3d4e5f60718";
                App.CultureCode = "en_US";
                // A phone app always has its data folder; its push registration gives a token once.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify));
                var load = new LoadService();
                if (load.LoadToken() == null)
                    load.SaveToken(Guid.NewGuid().ToString());
                App = new App();
                App.SendStart();
            });
            return Settle();
        }

        /// <summary>Runs a command on the UI thread, waits till the app is idle, returns the screen.</summary>
        public string Run(string command)
        {
            loop.Enqueue(() => Execute(command.Trim()));
            return Settle();
        }

        /// <summary>Runs f on the UI thread (for a test to look at pages or App state).</summary>
        public T OnUi<T>(Func<T> f) => loop.Invoke(f);

        string Settle()
        {
            // Waits at most 10 seconds and stops early once an alert is open, then marks the
            // screen "still busy" if work remains; a phone has no such cut-off.
            bool idle = loop.WaitIdle(TimeSpan.FromSeconds(10), () => alerts.Count > 0);
            return loop.Invoke(() =>
            {
                var screen = string.Join("\n", new Screen(App, alerts).Lines);
                lock (Sync)
                {
                    var text = output + (idle ? "" : "(still busy)\n") + screen;
                    output.Clear();
                    return text;
                }
            });
        }

        // The exception and where in the app (or stand-ins) it came from.
        static string Describe(Exception e) => "[error] " + e.GetType().Name + ": " + e.Message
            + string.Concat((e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).Where(l => !l.StartsWith("at System.")).Take(3).Select(l => "\n    " + l));

        void Execute(string line)
        {
            var words = (line + " ").Split(' ', 2);
            string command = words[0].ToLowerInvariant(), arg = words[1].Trim();
            var args = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
            var screen = new Screen(App, alerts);
            var alert = alerts.LastOrDefault();
            var row = screen.Items.FirstOrDefault(i => i.Kind == "row" && i.Text == "#" + args[0].TrimStart('#'));
            var field = Find(screen, args[0], "field")?.Element as VisualElement;
            if (alert != null && command != "yes" && command != "no" && command != "tap")
                Log("answer the alert first: yes or no");
            else if (alert != null)
            {
                bool yes = command == "yes" || arg.Equals(alert.Accept, StringComparison.OrdinalIgnoreCase);
                if (command == "tap" && !yes && !arg.Equals(alert.Cancel, StringComparison.OrdinalIgnoreCase))
                    Log("the alert's buttons are " + alert.Accept + " " + alert.Cancel);
                else
                {
                    alerts.Remove(alert);
                    alert.SetResult(yes && alert.Accept != null);
                }
            }
            else if (command == "tap" && arg != "")
                Tap(Find(screen, arg, "button", "tap")?.Element, arg);
            else if (command == "focus" && field != null)
            {
                if (field.IsFocused)
                    field.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                field.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            }
            else if (command == "type" && field is InputView input)
                input.Text = words[1].Trim().Substring(args[0].Length).Trim();
            else if (command == "date" && DateTime.TryParse(args[0], out var date) && screen.Items.Any(i => i.Element is DatePicker))
                ((DatePicker)screen.Items.First(i => i.Element is DatePicker).Element).Date = date;
            else if (command == "pick" && row?.Element is ListView list)
                list.NotifyRowTapped(row.Group, row.Index, Screen.CreateCell(list, row.Item, list.ItemTemplate));
            else if (command == "swipe" && row != null)
                Swipe(row, args[1]);
            else if (command == "next" && screen.Items.FirstOrDefault(i => i.Kind == "carousel")?.Element is CarouselView carousel)
                Next(carousel);
            else if (command == "tab" && screen.Chain.OfType<TabbedPage>().LastOrDefault() is TabbedPage tabs
                && int.TryParse(arg, out int n) && n >= 0 && n < tabs.Children.Count)
                tabs.CurrentPage = tabs.Children[n];
            else if (command == "back")
            {
                // As Android's back key: the top page handles it, else the top modal closes.
                if (screen.Chain[0].SendBackButtonPressed())
                    return;
                // On Android an unhandled back press leaves the app; here the app keeps running
                // and only a line is logged.
                if (App.NavigationProxy.ModalStack.Count > 0)
                    App.NavigationProxy.PopModalAsync();
                else
                    Log("[back] nothing to go back to: the app would close");
            }
            else if (command == "sleep" || command == "resume")
                (command == "sleep" ? (Action)App.SendSleep : App.SendResume)();
            else
                Log(command == "help" ? Help : command == "yes" || command == "no" ? "no alert is open" : "cannot " + line + " here (type help)");
        }

        /// <summary>By x:Name, then shown text, then a name or text that contains it.</summary>
        static ScreenItem Find(Screen screen, string name, params string[] kinds)
        {
            var items = screen.Items.Where(i => kinds.Contains(i.Kind)).ToList();
            bool Is(string s) => string.Equals(s, name, StringComparison.OrdinalIgnoreCase);
            bool Has(string s) => s?.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0;
            return items.FirstOrDefault(i => Is(i.Name)) ?? items.FirstOrDefault(i => Is(i.Text))
                ?? items.FirstOrDefault(i => Has(i.Name) || Has(i.Text));
        }

        static void Tap(Element e, string name)
        {
            // Buttons get only SendClicked, so Pressed and Released never fire. Every
            // TapGestureRecognizer on a view fires once, whatever its NumberOfTapsRequired, unlike
            // real touches.
            if (e is VisualElement v && !v.IsEnabled)
                Log(name + " is disabled");
            else if (e is Button button)
                button.SendClicked();
            else if (e is ImageButton image)
                image.SendClicked();
            else if (e is View view)
                foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                    tap.SendTapped(view);
            else
                Log("nothing to tap named " + name);
        }

        static void Swipe(ScreenItem row, string direction)
        {
            var list = (ListView)row.Element;
            var swipe = Screen.Find<SwipeView>(Screen.CreateCell(list, row.Item, list.ItemTemplate));
            // Only the first item on that side is invoked, without the swipe being drawn open,
            // whereas a person on a phone picks among the revealed items.
            var items = direction == "right" ? swipe?.LeftItems : direction == "left" ? swipe?.RightItems : null;
            if (items?.FirstOrDefault() is ISwipeItem item)
                item.OnInvoked();
            else
                Log("row " + row.Text + " has nothing to swipe " + direction);
        }

        static void Next(CarouselView carousel)
        {
            var items = Screen.ItemsOf(carousel.ItemsSource);
            int next = items.IndexOf(carousel.CurrentItem) + 1;
            if (next >= items.Count && !carousel.Loop)
                Log("(last slide)");
            else
            {
                carousel.SetValueFromRenderer(CarouselView.PositionProperty, next % items.Count);
                carousel.SetValueFromRenderer(CarouselView.CurrentItemProperty, items[next % items.Count]);
            }
        }

        void StopApp()
        {
            if (loop == null)
                return;
            loop.Invoke(() =>
            {
                MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
                Share.Handler = null;
                Application.Current = null;
                return 0;
            });
            loop.Dispose();
            loop = null;
            alerts.Clear();
        }

        public void Dispose()
        {
            StopApp();
            Server?.Dispose();
            Server = null;
            if (current == this)
                current = null;
        }
    }
}
