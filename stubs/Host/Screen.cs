// Stand-in for the phone's screen: what the shown page would draw (title, tabs, texts, buttons,
// fields, list rows built from their templates, the carousel's slide, open alerts) as plain
// lines, and what on it a command can act on.
using System.Collections;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class Screen
    {
        public readonly List<string> Lines = new();
        public readonly List<ScreenItem> Items = new();
        public readonly List<Page> Chain;
        readonly Dictionary<Element, string> names = new();
        int rows;

        public Screen(Application app, IEnumerable<AlertArguments> alerts)
        {
            Chain = PageTracker.Chain(app);
            var top = Chain.LastOrDefault();
            // x:Name: the page's fields.
            for (var t = top?.GetType(); t != null && t != typeof(Page); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(top) is Element e)
                        names.TryAdd(e, f.Name);
            var titles = string.Join(" / ", Chain.Select(p => p.Title).Where(t => !string.IsNullOrWhiteSpace(t)).Distinct());
            Lines.Add(("== " + titles + " (" + top?.GetType().Name + ")").Replace("==  ", "== "));
            foreach (var tabs in Chain.OfType<TabbedPage>())
                Lines.Add("tabs: " + string.Join("  ", tabs.Children.Select((c, i) => i + ":" + c.Title + (c == tabs.CurrentPage ? "*" : ""))));
            Walk((top as ContentPage)?.Content, Lines);
            foreach (var a in alerts)
                Lines.Add("!! " + Clean(a.Title + ": " + a.Message) + (a.Accept == null ? "" : "  [" + a.Accept + "]") + "  [" + a.Cancel + "]");
        }

        public static Cell CreateCell(ListView list, object item, DataTemplate template)
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, list);
            var cell = template?.CreateContent() as Cell ?? list.CreateDefaultCell(item);
            cell.BindingContext = item;
            cell.Parent = list;
            return cell;
        }

        public static T Find<T>(Element e) where T : Element =>
            e as T ?? ((IElementController)e).LogicalChildren.Select(Find<T>).FirstOrDefault(x => x != null);

        public static List<object> ItemsOf(object source) => (source as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();

        static string Clean(string text) =>
            string.Join(" / ", (text ?? "").Split('\n').Select(s => s.Trim()).Where(s => s.Length > 0));

        string NameOf(Element e) => names.TryGetValue(e, out var name) ? name : e.StyleId;

        void Show(List<string> parts, string line, string kind = null, Element e = null, string text = null)
        {
            if (kind != null)
                Items.Add(new ScreenItem { Kind = kind, Element = e, Name = NameOf(e), Text = text });
            if (!string.IsNullOrWhiteSpace(line))
                parts.Add(line);
        }

        void Walk(Element e, List<string> parts)
        {
            // An invisible view hides its whole subtree: nothing under it is drawn or listed as an
            // item, even a child that is itself visible.
            if (e == null || e is VisualElement v && !v.IsVisible)
                return;
            switch (e)
            {
                case Label l:
                    Show(parts, Clean(l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text));
                    return;
                case Button b:
                    var text = string.IsNullOrEmpty(b.Text) ? NameOf(b) : b.Text;
                    Show(parts, "[" + text + "]" + (b.IsEnabled ? "" : "(off)"), "button", b, text);
                    return;
                case ImageButton ib:
                    var file = (ib.Source as FileImageSource)?.File;
                    Show(parts, "[" + (NameOf(ib) + " " + file).Trim() + "]", "button", ib, file);
                    return;
                case DatePicker d:
                    Show(parts, (NameOf(d) ?? "date") + ": " + d.Date.ToString(d.Format), "field", d);
                    return;
                case InputView i:
                    Show(parts, (NameOf(i) ?? "field") + ": " + (string.IsNullOrEmpty(i.Text) ? "(" + i.Placeholder + ")" : i.Text), "field", i, i.Placeholder);
                    return;
                case ActivityIndicator a:
                    Show(parts, a.IsRunning ? "(busy)" : null);
                    return;
                case WebView w:
                    Show(parts, "(web) " + (w.Source as UrlWebViewSource)?.Url);
                    return;
                case SwipeView s:
                    Walk(s.Content, parts);
                    return;
                case ListView list:
                    Rows(list, parts);
                    return;
                case CarouselView c:
                    var items = ItemsOf(c.ItemsSource);
                    Show(parts, c.CurrentItem == null ? null : "slide " + (items.IndexOf(c.CurrentItem) + 1) + "/" + items.Count + ":", "carousel", c);
                    if (c.CurrentItem != null && c.ItemTemplate?.CreateContent() is View slide)
                    {
                        slide.BindingContext = c.CurrentItem;
                        Walk(slide, parts);
                    }
                    return;
            }
            // A view that takes taps, or a horizontal row of plain views, reads as one line.
            bool tap = e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();
            bool row = tap || e is StackLayout stack && stack.Orientation == StackOrientation.Horizontal && !stack.Children.Any(x => x is Layout);
            var inner = row ? new List<string>() : parts;
            foreach (var child in ((IElementController)e).LogicalChildren)
                Walk(child, inner);
            var line = inner.Count > 0 ? string.Join("  ", inner) : NameOf(e);
            if (tap)
                Show(parts, "<" + line + ">", "tap", e, line);
            else if (row)
                Show(parts, line);
        }

        void Rows(ListView list, List<string> parts)
        {
            var groups = list.IsGroupingEnabled ? ItemsOf(list.ItemsSource) : new List<object> { list.ItemsSource };
            // The rows counter runs on across every list of the screen, so with two three-row
            // lists the second shows #3 to #5; first marks where this list began.
            int first = rows;
            for (int g = 0; g < groups.Count; g++)
            {
                var header = !list.IsGroupingEnabled || rows - first >= 50 ? null : list.GroupHeaderTemplate == null
                    ? list.GetDisplayTextFromGroup(groups[g]) : CellText(CreateCell(list, groups[g], list.GroupHeaderTemplate));
                Show(parts, string.IsNullOrWhiteSpace(header) ? null : "-- " + header);
                var items = ItemsOf(groups[g]);
                for (int i = 0; i < items.Count; i++, rows++)
                {
                    Items.Add(new ScreenItem { Kind = "row", Element = list, Group = g, Index = i, Item = items[i], Text = "#" + rows });
                    // Only the first 50 rows of each list get text, and group headers stop there
                    // too, yet every row still becomes an item, so a command can pick a row that
                    // is not drawn; a phone builds rows only as they scroll into view.
                    if (rows - first < 50)
                        Show(parts, "#" + rows + " " + CellText(CreateCell(list, items[i], list.ItemTemplate)));
                }
            }
            if (rows - first > 50)
                Show(parts, "... " + (rows - first - 50) + " more rows");
        }

        // A shown row's cell is let go of its list again, unless it has something to tap.
        string CellText(Cell cell)
        {
            var parts = new List<string>();
            int kept = Items.Count;
            if (cell is TextCell text)
                parts.AddRange(new[] { text.Text, text.Detail }.Where(s => !string.IsNullOrEmpty(s)));
            Walk((cell as ViewCell)?.View, parts);
            var swipe = Find<SwipeView>(cell);
            if (swipe?.LeftItems?.Count > 0)
                parts.Add("(swipe right)");
            if (swipe?.RightItems?.Count > 0)
                parts.Add("(swipe left)");
            if (Items.Count == kept)
                cell.Parent = null;
            return string.Join("  ", parts);
        }
    }
}
