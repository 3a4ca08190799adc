// Stand-in for the Android renderers' page life cycle: pages are enabled for the platform, and
// the pages on screen (top modal or main page, down through navigation and tab pages) get
// Appearing when they come up and Disappearing when they go (push, pop, modal, tab change).
// A carousel shown with no current item gets its first, as the carousel renderer does.
using Xamarin.Forms;

namespace Host
{
    public class PageTracker
    {
        List<Page> shown = new();

        /// <summary>The pages on screen, outermost first.</summary>
        public static List<Page> Chain(Application app)
        {
            var chain = new List<Page>();
            var modals = app?.NavigationProxy.ModalStack;
            for (var page = modals?.Count > 0 ? modals[modals.Count - 1] : app?.MainPage; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                chain.Add(page);
            return chain;
        }

        public void Sync(Application app)
        {
            // Forms passes Appearing on to a page's current page, whose OnAppearing may change
            // what is shown (switch tab, push): so one page a round, then look again.
            for (int round = 0; round < 20; round++)
            {
                var now = Chain(app);
                if (now.SequenceEqual(shown))
                    break;
                var before = shown;
                shown = now;
                foreach (var page in Enumerable.Reverse(before).Where(p => !now.Contains(p)))
                    page.SendDisappearing();
                foreach (var page in app.NavigationProxy.ModalStack.Append(app.MainPage))
                    Enable(page);
                now.FirstOrDefault(p => !before.Contains(p))?.SendAppearing();
            }
            Carousels(shown.LastOrDefault());
        }

        static void Enable(Element e)
        {
            if (e is Page page)
            {
                page.IsPlatformEnabled = true;
                foreach (var child in ((IElementController)page).LogicalChildren)
                    Enable(child);
            }
        }

        static void Carousels(Element e)
        {
            var first = e is CarouselView c && c.CurrentItem == null ? Screen.ItemsOf(c.ItemsSource).FirstOrDefault() : null;
            if (first != null)
            {
                e.SetValueFromRenderer(CarouselView.PositionProperty, 0);
                e.SetValueFromRenderer(CarouselView.CurrentItemProperty, first);
            }
            if (e != null && !(e is ListView))
                foreach (var child in ((IElementController)e).LogicalChildren)
                    Carousels(child);
        }
    }
}
