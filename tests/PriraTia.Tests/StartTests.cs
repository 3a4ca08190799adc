/*
 * Checks what a start shows: the first start opens the onboarding and makes a token that later
 * starts keep. With an airline saved, the start opens the Flights tab, and the settings and
 * history tabs show the saved airline and the saved searches.
 */
using Plugin.Settings;
using Xunit;

namespace PriraTia.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsTheOnboardingAndKeepsItsToken()
        {
            using (var s = new HostSession())
            {
                Assert.Contains("(OnboardPage2)", s.Start());
                string token = App.Token;
                Assert.False(string.IsNullOrEmpty(token));
                // A second start must reuse the token, not make a new one.
                s.Start();
                Assert.Equal(token, App.Token);
            }
        }

        [Fact]
        public void StartWithAnAirlineSavedShowsTheFlightsTabAndTheSavedHistory()
        {
            using (var s = new HostSession())
            {
                CrossSettings.Current.AddOrUpdateValue("userac", "SU");
                CrossSettings.Current.AddOrUpdateValue("userhistory", "1==Moscow, Russia=8=LHR=London, United Kingdom=2030-05-06=2");
                s.Start();
                App.Airlines = null; // a new process knows only the cached lists
                Assert.Contains("Flights (FlightsPage)", s.Start());
                // The settings tab names the saved airline with its code.
                Assert.Contains("Aeroflot (SU)", s.Run("tab 3"));
                string history = s.Run("tab 2");
                Assert.Contains("Moscow, Russia", history);
                Assert.Contains("LHR", history);
                // The history record has an empty origin code, so its row reads as all airports
                // near the city.
                Assert.Contains("All airports near Moscow", history);
                Assert.Contains("Moscow", s.Run("tab 0", "focus tbOrigin", "type tbOrigin0 mos"));

                // A saved airline the list no longer has is named by its code.
                CrossSettings.Current.AddOrUpdateValue("userac", "ZZ");
                s.Start();
                Assert.Contains("ZZ (ZZ)", s.Run("tab 3"));
            }
        }
    }
}
