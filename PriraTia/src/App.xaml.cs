/*
 * Builds the Xamarin.Forms application object, restores saved state into static fields that the
 * pages share, and picks the root page. The constructor's order matters: metrics setup, then
 * InitializeComponent, then LoadState, then SetMainPage, which depends on UserAC having been
 * loaded. OnStart then refreshes airlines and locations from the network over the cached copies.
 * OnSleep and OnResume report the background and foreground state to Yandex metrics.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using PriraTia.Services;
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
        // Backend and analytics addresses: settings the platform host sets before the app starts.
        public static string ApiUrl = "http://127.0.0.1:8080/";
        public static string AnalyticsUrl = "http://127.0.0.1:8080/analytics";
        public static bool IsProd;
        public static string AppVer = "2.1";
        public static string CurrencyCode = "USD";
        public static string CultureCode = "en_US";
        public static CultureInfo cultureDate = new CultureInfo("en-US");
        public static string DeviceID;
        public static int ScreenWidth;
        public static int ScreenHeight;
        public static string Token;
        public static string UserAC;
        public static string UserPermit;
        public static List<HistoryElement> UserHistory = new List<HistoryElement>();
        public static List<FlightWithPax> FavouritesList = new List<FlightWithPax>();
        public static List<Airline0> Airlines;
        public static List<Location> Locations;
        public static INavigation Nav;
        public static ApiService ApiServ;
        public static SelectedPoint SelPoint;
        public static HistoryElement HistorySP;
        public static bool GotoConfig;
        public static bool FirstSearchForm;
        public static int Remain;
        public static List<ImageSourceStr> ImageSourceList = new List<ImageSourceStr>();
        public static string TestMesage = "";

        public App()
        {
            XamarinMetrics.Setup();
            YandexMetrica.XamarinMetrics.SetState(YmAppState.Foreground);
            InitializeComponent();
            LoadState();
            // Every value here, whether null, "SearchPage" or anything else, ends in a new
            // MainPage, and SetMainPage may still replace it with the onboarding.
            string mainPageType = CrossSettings.Current.GetValueOrDefault(CacheKeys.LAST_USER_ON_APP);
            if (mainPageType == null) { // Если в приложении не было открыто ни одной из страниц с навигацией
                PriraTia.MainPage searchPage = new PriraTia.MainPage();
                SetMainPage(searchPage);
            } else {
                switch (mainPageType) {
                    case "SearchPage":
                        PriraTia.MainPage searchPage = new PriraTia.MainPage();
                        SetMainPage(searchPage);
                        break;
                    default:
                        PriraTia.MainPage defaultPage = new PriraTia.MainPage();
                        SetMainPage(defaultPage);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads what the pages read at construction: the token, the cached locations and airlines,
        /// work airline, permits, history
        /// (as FlightsPage.GetHistoryString writes it) and favourites (as
        /// SomeFunctions.GetFavouritesString writes them).
        /// </summary>
        void LoadState()
        {
            LoadService ls = new LoadService();
            ls.LoadToken();
            // The locations and airlines read here come from what LoadService holds at startup,
            // and OnStart later replaces them.
            Locations = JsonConvert.DeserializeObject<List<Location>>(ls.ReadLocations());
            Airlines = JsonConvert.DeserializeObject<List<Airline0>>(ls.ReadAirlines());
            UserAC = CrossSettings.Current.GetValueOrDefault("userac");
            UserPermit = CrossSettings.Current.GetValueOrDefault("userpermit");
            // History is stored as entries joined by '|', each with eight '=' separated fields:
            // three for the origin, three for the destination, a yyyy-MM-dd date and an integer
            // passenger count. A missing setting becomes an empty string, and so an empty list. An
            // entry with fewer fields, a bad date or a bad number throws here, and the exception
            // leaves the constructor.
            UserHistory = (CrossSettings.Current.GetValueOrDefault("userhistory") ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(e => e.Split('='))
                .Select(h => new HistoryElement
                {
                    OriginId = h[0], Origin = h[1], OriginName = h[2], DestinationId = h[3], Destination = h[4], DestinationName = h[5],
                    SearchDate = DateTime.ParseExact(h[6], "yyyy-MM-dd", CultureInfo.InvariantCulture), Pax = int.Parse(h[7])
                }).ToList();
            // An absent setting becomes "", for which DeserializeObject returns null, so the
            // fallback keeps FavouritesList a non-null list.
            FavouritesList = JsonConvert.DeserializeObject<List<FlightWithPax>>(CrossSettings.Current.GetValueOrDefault("userfavourites") ?? "") ?? new List<FlightWithPax>();
            ApiServ = new ApiService();
            // These flags and selections are reset on every launch, so no search state carries
            // over between runs.
            FirstSearchForm = true;
            GotoConfig = false;
            HistorySP = null;
            SelPoint = null;
        }

        /// <summary>
        /// Shows the page in the root navigation page, or the onboarding while no work airline is
        /// saved; App.Nav follows the root.
        /// </summary>
        void SetMainPage(Page page)
        {
            // An empty or missing UserAC, with no work airline saved, shows OnboardPage2 instead
            // of the requested page.
            MainPage = new NavigationPage(string.IsNullOrEmpty(UserAC) ? new OnboardPage2() : page);
            // Nav must be reassigned after each root change; otherwise pushes would go to a
            // discarded navigation stack.
            Nav = MainPage.Navigation;
        }

        /// <summary>
        /// Downloads airlines and locations over what LoadState read from the cache or the bundled
        /// file. A failed download keeps what is there.
        /// </summary>
        protected override async void OnStart()
        {
            LoadService ls = new LoadService();
            try
            {
                // Each Read follows its Load so that it returns the freshly downloaded data. If
                // the airline download throws, the location download is skipped as well.
                await ls.LoadAirlines();
                Airlines = JsonConvert.DeserializeObject<List<Airline0>>(ls.ReadAirlines());
                await ls.LoadLocations();
                Locations = JsonConvert.DeserializeObject<List<Location>>(ls.ReadLocations());
            }
            catch (ErrorServiceRequestException) { }
        }

        protected override void OnSleep()
        {
            // The Background and Foreground states mirror the app's lifecycle, so analytics
            // sessions pause and resume with it.
            YandexMetrica.XamarinMetrics.SetState(YmAppState.Background);
        }

        protected override void OnResume()
        {
            YandexMetrica.XamarinMetrics.SetState(YmAppState.Foreground);
        }
    }
}
