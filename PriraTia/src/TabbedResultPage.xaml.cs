/*
 * Builds a two-tab result screen for one flight search: a direct-flights tab and a transfers tab,
 * each wrapped in its own NavigationPage and given the same ExtendedResult and SearchParam. The
 * transfers page starts with ClickTransfer false, and when the current tab changes to it, the
 * handler sets the flag and awaits SetContent.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriraTia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabbedResultPage : TabbedPage
    {
        /// <summary>
        /// Copied onto the parent navigation page's title in OnAppearing, so it must be set before
        /// the page appears.
        /// </summary>
        public string ResultTitle;
        public ExtendedResult exres;
        public SearchParam sp;
        public TabbedResultPage(ExtendedResult _exres, SearchParam _sp)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            exres = _exres;
            sp = _sp;
            Children.Add(new NavigationPage(new ResultPage(ResultMode.Direct, _exres, null, _sp, null, null))
                                { Title = "DIRECT FLIGHTS", BarBackgroundColor = Color.White});


            Children.Add(new NavigationPage(new TransfersPage { exres = _exres, sp = _sp, ClickTransfer = false })
                                { Title = "TRANSFERS", BarBackgroundColor = Color.White});
            SelectedTabColor = Color.Black;
            UnselectedTabColor = Color.Black;
        }

        protected override void OnAppearing()
        {
            (this.Parent as NavigationPage).Title = ResultTitle;
            BarBackgroundColor = Color.White;
            
        }
        private void InfoClicked(object sender, System.EventArgs e)
        {
            Application.Current.MainPage.DisplayAlert("Info", "Flights with good chances boarding are marked with green color. Red colored flights have the worst chances boarding. And yellow colored flights - somewhere middle.", "OK");
        }

        private async void TabbedResultPage_CurrentPageChanged(object sender, EventArgs e)
        {
            // Both checks are needed because each tab is a NavigationPage wrapping the real page;
            // switching to the direct tab does nothing.
            if (CurrentPage is NavigationPage tab && tab.CurrentPage is TransfersPage transfers)
            {
                // Runs on every switch to this tab, so SetContent is awaited again each time.
                transfers.ClickTransfer = true;
                await transfers.SetContent();
            }
        }
    }
}
