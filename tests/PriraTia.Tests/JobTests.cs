using System.Linq;
using Host;
using Newtonsoft.Json.Linq;
using Plugin.Settings;
using Xunit;

namespace PriraTia.Tests
{
    // The jobs as a new user does them on the host, against the server stand-in.
    public class JobTests
    {
        static HostSession OnResults(string from = "svo", string to = "lhr")
        {
            var s = new HostSession();
            // Written before Start because start reads it to choose between the onboarding and the
            // tabs.
            CrossSettings.Current.AddOrUpdateValue("userac", "SU");
            s.Start();
            // Both point pickers take their text through the same entry tbOrigin0, and "pick 0"
            // takes the first match; with the defaults the form holds SVO, LHR and 2030-05-06.
            s.Run("focus tbOrigin", "type tbOrigin0 " + from, "pick 0", "focus tbDestination", "type tbOrigin0 " + to, "pick 0", "date 2030-05-06");
            return s;
        }

        [Fact]
        public void OnboardingShowsThreeSlidesThenTheWorkAirlineIsChosenAndKept()
        {
            // No airline is saved here, so the start lands on the first onboarding slide.
            using (var s = new HostSession())
            {
                s.Start();
                // Two "next" taps go from slide 1 to slide 3, and each slide shown logs one "Show
                // screen onboarding" event, three in all.
                Assert.Contains("slide 3/3", s.Run("next", "next"));
                Assert.Equal(3, s.Events("Show screen onboarding"));
                Assert.Contains("(AirlineSelectPage)", s.Run("tap Get started"));
                Assert.Equal(1, s.Events("Get started"));
                Assert.Equal(1, s.Events("First launch"));
                // The first "yes" confirms the picked airline, but it is not stored yet, as the
                // next assert shows.
                s.Run("type tbCode fin", "pick 0", "yes");
                Assert.Null(App.UserAC);
                // The second "yes" stores the airline and returns the settings screen naming it.
                string settings = s.Run("yes");
                Assert.Contains("Finnair (AY)", settings);
                // The permit is stored as codes joined by "-", four here, so the permitted list
                // shows rows #0 to #3 with Finnair last and no #4.
                Assert.Equal("AY-BA-LH-SU", CrossSettings.Current.GetValueOrDefault("userpermit"));
                Assert.Equal("AY", YandexMetricaPCL.YandexMetrica.Implementation.Profiles["a1b2c3d4e5f60718"]["my ac"]);
                string permitted = s.Run("tap Permitted airlines");
                Assert.Contains("#3 Finnair (AY)", permitted);
                Assert.DoesNotContain("#4", permitted);
                // With an airline now saved, a restart opens the Flights tab instead of the
                // onboarding.
                Assert.Contains("Flights (FlightsPage)", s.Start());
            }
        }

        [Fact]
        public void AnAirlineWithoutPermitsIsToldSo()
        {
            using (var s = new HostSession())
            {
                s.Start();
                // An airline with no permit list gets an alert after the two confirmations instead
                // of the settings screen.
                string alert = s.Run("tap Get started", "type tbCode tk", "pick 0", "yes", "yes");
                Assert.Contains("Seems that we don't have a list of authorized carriers", alert);
                Assert.Contains("Turkish Airlines (TK)", s.Run("yes"));
                // The permit is stored as an empty string, not null, and the permitted list then
                // has no rows at all.
                Assert.Equal("", App.UserPermit);
                Assert.DoesNotContain("#0", s.Run("tap Permitted airlines"));
            }
        }

        [Fact]
        public void ADirectSearchListsTheFlightsByDateAndOpensTheirDetails()
        {
            using (var s = OnResults())
            {
                // The counter is read before searching and taken as 0 when the profile or the key
                // is missing, so the +1 check below holds on a first search too.
                double searches = YandexMetricaPCL.YandexMetrica.Implementation.Profiles.TryGetValue("a1b2c3d4e5f60718", out var p) && p.ContainsKey("search counter") ? (double)p["search counter"] : 0;
                string results = s.Run("tap SEARCH");
                Assert.Contains("SVO - LHR, 2030-05-06", results);
                // Results are grouped under date headers, and rows are numbered from #0 across the
                // list.
                Assert.Contains("-- 06 May, 2030", results);
                Assert.Contains("#1 Aeroflot  18:30", results);
                Assert.Contains("[Commercial fares from", results);
                Assert.Equal(searches + 1, (double)YandexMetricaPCL.YandexMetrica.Implementation.Profiles["a1b2c3d4e5f60718"]["search counter"]);
                Assert.Equal("SVO", App.UserHistory[0].Origin);
                Assert.Contains("[link] " + s.Host.Server.Url + "fares?from=SVO&to=LHR&date=2030-05-06", s.Run("tap Commercial"));

                // "pick 1" opens the details of row #1.
                string details = s.Run("pick 1");
                Assert.Contains("SU 2582", details);
                Assert.Contains("Heathrow (LHR)", details);
                Assert.Contains("(FlightsPage)", s.Run("tap NEW SEARCH"));
            }
        }

        [Fact]
        public void AnOldAppVersionIsOfferedTheStoreUpdate()
        {
            using (var s = OnResults())
            {
                // App.AppVer is static, so the finally block sets it back to 2.1 even when an
                // assert fails; otherwise the old version would carry into later tests.
                App.AppVer = "1.9";
                try
                {
                    Assert.Contains("Your version of app is too old", s.Run("tap SEARCH"));
                    Assert.Contains("[store] opened page for com.landavio.priratia.pro", s.Run("yes"));
                    // The update alert stops the search before it runs, so no results event
                    // reaches the server.
                    Assert.Equal(0, s.Events("Results of extended search"));
                }
                finally
                {
                    App.AppVer = "2.1";
                }
            }
        }

        [Fact]
        public void SubscribingCountsDownAndNeedsAToken()
        {
            using (var s = OnResults())
            {
                s.Run("tap SEARCH", "pick 0");
                // The first tap asks to confirm; "yes" then shows when the first push comes, and
                // the next "yes" closes that alert.
                Assert.Contains("Do you want to subscribe", s.Run("tap btSubsribe"));
                Assert.Contains("We will send you the first push with load info in", s.Run("yes"));
                s.Run("yes");
                // After one subscription both the label and App.Remain read 4.
                Assert.Equal("4", s.View<Xamarin.Forms.Label>("lbSubLost").Text);
                // Subscribing again to the same flight answers "Already subscribed" and leaves the
                // count unchanged.
                Assert.Contains("Already subscribed", s.Run("tap btSubsribe", "yes"));
                Assert.Equal(4, App.Remain);

                // Shown with its first leg, a trip's details subscribe to that leg.
                s.Host.OnUi(() =>
                {
                    var page = (DirectFlightPage)PageTracker.Chain(s.Host.App).Last();
                    page.Mode = ResultMode.FromTransfer;
                    page.takeFirstFlight = true;
                    // The lambda returns the assigned flight only because OnUi takes a function
                    // with a result.
                    return page.SecondFlight = new Flight { MarketingCarrier = "SU", FlightNumber = "1", DepartureDateTime = new System.DateTime(2030, 5, 6, 7, 0, 0) };
                });
                Assert.Contains("Already subscribed", s.Run("yes", "tap btSubsribe", "yes"));

                // Cleared on the UI thread so the next subscribe meets a null token.
                s.Host.OnUi(() => App.Token = null);
                Assert.Contains("The token is not defined", s.Run("yes", "tap btSubsribe", "yes"));
                // The alert text after "yes" is joined with the server logs, so the message is
                // found in either.
                Assert.Contains("Token is not defined!", s.Run("yes") + string.Join(" ", s.Host.Server.Logs));
            }
        }

        [Fact]
        public void EveryEventReachesTheAnalyticsAsJsonAndSleepResumeSwitchTheState()
        {
            // City codes rather than airports, so the search also yields transfer results for tab
            // 1.
            using (var s = OnResults("mos", "lon"))
            {
                s.Run("tap SEARCH", "pick 0", "tap btFavSwitch", "back", "tab 1", "tap Amsterdam");
                Assert.Contains("[share] I use PriraTia app", s.Run("back", "tap NEW SEARCH", "back", "tap Share"));
                s.Run("tab 2", "tab 3", "sleep");
                Assert.Equal(YandexMetrica.YmAppState.Background, YandexMetrica.XamarinMetrics.State);
                s.Run("resume");
                Assert.Equal(YandexMetrica.YmAppState.Foreground, YandexMetrica.XamarinMetrics.State);

                // Each event is parsed as JSON and read for event_type; one that is not valid JSON
                // throws here and fails the test.
                var types = s.Host.Server.Events.Select(e => (string)JObject.Parse(e)["event_type"]).ToList();
                foreach (string type in new[] { "Search form show", "Extended search started", "Results of extended search", "Direct show",
                    "Details show direct", "Add favorite", "Transfer show", "Transfer location selected", "Non direct show first",
                    "Share app from search form", "History", "Settings open" })
                    Assert.True(types.Contains(type), type + " not in " + string.Join(", ", types));
            }
        }
    }
}
