using PriraTia.Services;
using PriraTia.Views;
using Plugin.Settings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using YandexMetrica;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace PriraTia
{
    public partial class App : Xamarin.Forms.Application
    {
        /// <summary>
        /// Picks the start page from the last page saved in settings, so the app reopens where the
        /// user left off.
        /// </summary>
        public App()
        {
            XamarinMetrics.Setup();
            // Report foreground here because OnResume is not raised for a fresh start; OnSleep and
            // OnResume keep the state in step afterwards.
            YandexMetrica.XamarinMetrics.SetState(YmAppState.Foreground);
            InitializeComponent();
            string mainPageType = CrossSettings.Current.GetValueOrDefault(CacheKeys.LAST_USER_ON_APP);
            if (mainPageType == null) { // Если в приложении не было открыто ни одной из страниц с навигацией
                SearchPage searchPage = new SearchPage();
                // Each start page listens to pops on the shared navigation page; without this its
                // LoaderPage_Popped handler never runs.
                MainPageNav.Popped += searchPage.LoaderPage_Popped;
                SetMainPage(searchPage);
            } else {
                switch (mainPageType) {
                    case "SearchPage":
                        SearchPage searchPage = new SearchPage();
                        MainPageNav.Popped += searchPage.LoaderPage_Popped;
                        SetMainPage(searchPage);
                        break;
                    case "TicketPage":
                        TicketPage ticketPage = new TicketPage();
                        MainPageNav.Popped += ticketPage.LoaderPage_Popped;
                        SetMainPage(ticketPage);
                        break;
                    // An unknown saved value falls back to the search page, same as when nothing
                    // was saved.
                    default:
                        SearchPage defaultPage = new SearchPage();
                        MainPageNav.Popped += defaultPage.LoaderPage_Popped;
                        SetMainPage(defaultPage);
                        break;
                }
            }
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
            // Pairs with OnResume so the analytics service sees every background and foreground
            // switch.
            YandexMetrica.XamarinMetrics.SetState(YmAppState.Background);
        }

        protected override void OnResume()
        {
            YandexMetrica.XamarinMetrics.SetState(YmAppState.Foreground);
        }
    }
}
