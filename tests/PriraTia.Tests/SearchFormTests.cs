/*
 * Checks the search form on its own: picking points, the search button's color, list filtering,
 * the passenger counter, the swap button and history. OnSearchForm saves an airline, and
 * optionally raw history text, before Start, so the app opens straight on the tabs with that
 * history loaded. Pick focuses a field, types into the shared picker entry and takes the first
 * match. A history record is a "="-separated line ending with the date and the passenger count,
 * and records are joined by "|".
 */
using System;
using Plugin.Settings;
using Xamarin.Forms;
using Xunit;

namespace PriraTia.Tests
{
    public class SearchFormTests
    {
        // A second start with the work airline saved opens the tabs on the search form.
        static HostSession OnSearchForm(string history = null)
        {
            var s = new HostSession();
            CrossSettings.Current.AddOrUpdateValue("userac", "SU");
            // With null the history setting is left unset, so the history starts empty.
            if (history != null)
                CrossSettings.Current.AddOrUpdateValue("userhistory", history);
            s.Start();
            return s;
        }

        static string Pick(HostSession s, string field, string text)
        {
            // Both fields' pickers are typed into through the same entry tbOrigin0.
            return s.Run("focus " + field, "type tbOrigin0 " + text, "pick 0");
        }

        [Fact]
        public void PointsArePickedAndTheSearchButtonTurnsActiveWhenBothAreSet()
        {
            using (var s = OnSearchForm())
            {
                Assert.Contains("tbOrigin: Moscow, Russia (SVO)", Pick(s, "tbOrigin", "svo"));
                // With only the origin set the button stays white; it turns #29B6F6 once the
                // destination is set too.
                Assert.Equal(Color.White, s.View<Button>("btSearch").BackgroundColor);
                Assert.Contains("tbDestination: London, United Kingdom", Pick(s, "tbDestination", "lon"));
                Assert.Equal(Color.FromHex("#29B6F6"), s.View<Button>("btSearch").BackgroundColor);
            }
        }

        [Fact]
        public void TheListsFilterByCodeFirstThenByName()
        {
            using (var s = OnSearchForm())
            {
                // "lon" gives three rows, #0 to #2, with London among them.
                string points = s.Run("focus tbOrigin", "type tbOrigin0 lon");
                Assert.Contains("#2 London", points);
                Assert.DoesNotContain("#3", points);
                // An exact code like "lhr" leaves a single row, and text matching nothing leaves
                // none.
                Assert.DoesNotContain("#1", s.Run("type tbOrigin0 lhr"));
                Assert.DoesNotContain("#0", s.Run("type tbOrigin0 xyz"));
                // "ay" matches Finnair by code and then British Airways by name, and nothing else.
                string airlines = s.Run("back", "tab 3", "tap Your airline", "type tbCode ay");
                Assert.Contains("#0 Finnair (AY)", airlines);
                Assert.Contains("#1 British Airways (BA)", airlines);
                Assert.DoesNotContain("#2", airlines);
            }
        }

        [Fact]
        public void PassengersStayWithinOneToFourAndTheSwapHasThreeCases()
        {
            using (var s = OnSearchForm())
            {
                // Minus at 1 stays at 1, four pluses stop at 4 rather than 5, and one minus gives
                // 3.
                Assert.Contains("[─]  [1]  [+]", s.Run("tap buttonMinusPass"));
                Assert.Contains("[─]  [4]  [+]", s.Run("tap buttonPlusPass", "tap buttonPlusPass", "tap buttonPlusPass", "tap buttonPlusPass"));
                Assert.Contains("[─]  [3]  [+]", s.Run("tap buttonMinusPass"));

                Pick(s, "tbOrigin", "svo");
                // With only the origin set, the swap moves it to the destination and leaves the
                // origin placeholder; a second swap moves it back.
                string swapped = s.Run("tap ReplacePoint");
                Assert.Contains("tbOrigin: Origin city or airport", swapped);
                Assert.Contains("tbDestination: Moscow, Russia (SVO)", swapped);
                swapped = s.Run("tap ReplacePoint");
                Assert.Contains("tbOrigin: Moscow, Russia (SVO)", swapped);
                Assert.Contains("tbDestination: Destination city or airport", swapped);
                Pick(s, "tbDestination", "cdg");
                swapped = s.Run("tap ReplacePoint");
                Assert.Contains("tbOrigin: Paris, France (CDG)", swapped);
                Assert.Contains("tbDestination: Moscow, Russia (SVO)", swapped);
                // The destination's id label moves with the swapped point as well.
                Assert.Equal("2", s.View<Label>("lbDestinationId").Text);
            }
        }

        [Fact]
        public void AHistoryEntryRefillsTheFormWithAPastDateMovedToToday()
        {
            // The single history entry is dated in the past.
            using (var s = OnSearchForm("2=SVO=Moscow, Russia=5=CDG=Paris, France=2020-01-02=3"))
            {
                string form = s.Run("tab 2", "pick 0");
                Assert.Contains("tbOrigin: Moscow, Russia", form);
                Assert.Contains("tbDestination: Paris, France", form);
                Assert.Contains("[3]", form);
                // The refilled date is moved to today, and the search stores today as well.
                Assert.Equal(DateTime.Today, s.View<DatePicker>("dtDeparture").Date);
                Assert.Contains("(ResultPage)", s.Run("tap SEARCH"));
                Assert.Equal(DateTime.Today, App.UserHistory[0].SearchDate);
            }
        }

        [Fact]
        public void ASearchIsKeptOnceInHistoryAndOnlyTheThirtyNewestStay()
        {
            // Thirty records of one route, dated 2030-06-01 through 2030-06-30 in list order.
            var old = new string[30];
            for (int i = 0; i < 30; i++)
                old[i] = "2=SVO=Moscow, Russia=5=CDG=Paris, France=2030-06-" + (i + 1).ToString("00") + "=1";
            using (var s = OnSearchForm(string.Join("|", old)))
            {
                Pick(s, "tbOrigin", "svo");
                Pick(s, "tbDestination", "lhr");
                // The same search is made twice; it is kept only once.
                s.Run("date 2030-05-06", "tap SEARCH", "back", "tap SEARCH");
                // The restart reloads history from the saved settings, so the asserts check what
                // was stored.
                s.Start();
                Assert.Equal(30, App.UserHistory.Count);
                Assert.Equal("LHR", App.UserHistory[0].Destination);
                // The new search goes to the front and the last record, 06-30, is dropped: 1 + 29
                // = 30 entries, ending with 06-29.
                Assert.Equal(new DateTime(2030, 6, 29), App.UserHistory[29].SearchDate);
            }
        }
    }
}
