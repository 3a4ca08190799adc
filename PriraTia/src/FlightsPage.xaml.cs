/*
 * A flight search form: origin and destination are chosen on a pushed PointSelectPage, and the
 * date and a passenger count from 1 to 4 are set on the form itself. The chosen points live in
 * hidden labels (ids and codes) beside the visible text fields. Those labels decide whether a
 * search can run and feed the SearchParam that Search_Clicked builds. The selection comes back
 * through the shared App.SelPoint, which OnAppearing applies, or through a ModalPopping handler. A
 * search is added to App.UserHistory and saved to settings, reported to analytics, sent to
 * App.ApiServ.ExtendedSearch, and shown on a pushed TabbedResultPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using RestSharp;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using YandexMetricaPCL;
using Newtonsoft.Json.Linq;
using Xamarin.Essentials;

namespace PriraTia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlightsPage : ContentPage
    {
        /// <summary>
        /// The point picker now open; it is set when either field gains focus and cleared once its
        /// result has been applied.
        /// </summary>
        PointSelectPage SelectPage;
        /// <summary>
        /// The result page pushed by the latest search; it is replaced on every search.
        /// </summary>
        TabbedResultPage TabResPage;

        public FlightsPage()
        {
            InitializeComponent();
            // Past dates cannot be picked, and the form opens on tomorrow's date.
            dtDeparture.MinimumDate = DateTime.Now;
            dtDeparture.Date = DateTime.Now.AddDays(1);
            overlay.IsVisible = false;
            // Parsing and writing the count back normalises the markup value (for example "01"
            // becomes "1"); text that is not an integer throws here.
            var i = int.Parse(buttonAmountPass.Text);
            buttonAmountPass.Text = i.ToString();
            MyToken.Text = App.Token;
        }

        protected override async void OnAppearing()
        {
            Title = "Flights";
            // App.HistorySP pre-fills the whole form once and is then cleared, so a later
            // appearance does not overwrite the user's edits; SetSelPoint runs afterwards, so a
            // freshly picked point wins for its side.
            if (App.HistorySP != null)
            {
                tbOrigin.Text = App.HistorySP.OriginName;
                tbDestination.Text = App.HistorySP.DestinationName;
                lbOriginId.Text = App.HistorySP.OriginId;
                lbDestinationId.Text = App.HistorySP.DestinationId;
                lbOriginCode.Text = App.HistorySP.Origin;
                lbDestinationCode.Text = App.HistorySP.Destination;
                dtDeparture.Date = App.HistorySP.SearchDate;
                buttonAmountPass.Text = App.HistorySP.Pax.ToString();
                tbOrigin.TextColor = Color.Black;
                tbDestination.TextColor = Color.Black;
                btSearch.BackgroundColor = Color.FromHex("#29B6F6");
                btSearch.TextColor = Color.White;
                App.HistorySP = null;
            }
            SetSelPoint();
            // The "Search form show" event is sent only while App.FirstSearchForm is true, and the
            // flag is reset after the post completes. The device_id is App.DeviceID in production
            // and App.Token otherwise, as in every event on this page.
            if (App.FirstSearchForm)
            {
                await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Search form show\",\"platform\":\"Android\","
                    + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"}}]");
                App.FirstSearchForm = false;
            }
        }

        private bool OnTimerTick()
        {
            return false;
        }

        #region PointSelect

        private void Origin_Focused(object sender, FocusEventArgs e)
        {
            // The pushed page gets its mode so that the result is applied to the origin side; the
            // push is not awaited, so the handler returns at once.
            SelectPage = new PointSelectPage() { ModePoint = PointType.Origin };
            App.Nav.PushAsync(SelectPage);
        }

        /// <summary>
        /// Applies a PointSelectPage result when it is popped modally, reading ReturnId, ReturnText
        /// and ReturnCode from SelectPage. After handling one such page it unsubscribes itself, so
        /// it acts at most once per subscription.
        /// </summary>
        private void HandleModalPopping(object sender, ModalPoppingEventArgs e)
        {
            var tappedPage = e.Modal;
            overlay.IsVisible = false;
            if (tappedPage is PointSelectPage)
            {
                // Any mode other than Origin is treated as the destination.
                if (SelectPage.ModePoint == PointType.Origin)
                {
                    // ReturnId above zero means a point was chosen; e.g. text "Moscow" with code
                    // "SVO" shows "Moscow (SVO)", sets the id label, and sets the code label to
                    // "SVO". With no choice the field keeps its old value unless it is empty, in
                    // which case the grey placeholder comes back.
                    if (SelectPage.ReturnId > 0)
                    {
                        tbOrigin.Text = SelectPage.ReturnText;
                        if (!string.IsNullOrEmpty(SelectPage.ReturnCode))
                            tbOrigin.Text += " (" + SelectPage.ReturnCode + ")";
                        tbOrigin.TextColor = Color.Black;
                        lbOriginId.Text = SelectPage.ReturnId.ToString();
                        if (!string.IsNullOrEmpty(SelectPage.ReturnCode))
                        {
                            lbOriginCode.Text = SelectPage.ReturnCode;
                        }
                        else
                        {
                            lbOriginCode.Text = "";
                        }
                    }
                    else if (tbOrigin.Text == "")
                    {
                        tbOrigin.Text = "Origin city or airport";
                        tbOrigin.TextColor = Color.FromHex("#BBBBBB");
                        lbOriginId.Text = "";
                        lbOriginCode.Text = "";
                    }
                }
                else
                {
                    if (SelectPage.ReturnId > 0)
                    {
                        tbDestination.Text = SelectPage.ReturnText;
                        if (!string.IsNullOrEmpty(SelectPage.ReturnCode))
                            tbDestination.Text += " (" + SelectPage.ReturnCode + ")";
                        tbDestination.TextColor = Color.Black;
                        lbDestinationId.Text = SelectPage.ReturnId.ToString();
                        if (!string.IsNullOrEmpty(SelectPage.ReturnCode))
                        {
                            lbDestinationCode.Text = SelectPage.ReturnCode;
                        }
                        else
                        {
                            lbDestinationCode.Text = "";
                        }
                    }
                    else if (tbDestination.Text == "")
                    {
                        tbDestination.Text = "Destination city or airport";
                        tbDestination.TextColor = Color.FromHex("#BBBBBB");
                        lbDestinationId.Text = "";
                        lbDestinationCode.Text = "";
                    }
                }
                // The search button gets its filled colours only when both ids are present, which
                // is the same condition Search_Clicked checks before searching.
                if (!string.IsNullOrEmpty(lbOriginId.Text) && !string.IsNullOrEmpty(lbDestinationId.Text))
                {
                    btSearch.BackgroundColor = Color.FromHex("#F2471C");
                    btSearch.TextColor = Color.White;
                }
                else
                {
                    btSearch.BackgroundColor = Color.White;
                    btSearch.TextColor = Color.FromHex("#F2471C");
                }
                SelectPage = null;
                Application.Current.ModalPopping -= HandleModalPopping;
            }
        }
        /// <summary>
        /// Applies App.SelPoint, the point chosen on the picker, to the matching side and also
        /// fills the country label. App.SelPoint is then cleared so it is applied only once. The
        /// overlay is hidden first, which also removes the one left visible by an earlier search.
        /// </summary>
        private void SetSelPoint()
        {
            overlay.IsVisible = false;
            if (App.SelPoint != null)
            {
                if (App.SelPoint.PType == PointType.Origin)
                {
                    // An Id of zero or less means nothing was chosen; the field then changes only
                    // when it is empty, going back to the placeholder.
                    if (App.SelPoint.Id > 0)
                    {
                        tbOrigin.Text = App.SelPoint.Name;
                        if (!string.IsNullOrEmpty(App.SelPoint.Code))
                            tbOrigin.Text += " (" + App.SelPoint.Code + ")";
                        tbOrigin.TextColor = Color.Black;
                        lbOriginId.Text = App.SelPoint.Id.ToString();
                        if (!string.IsNullOrEmpty(App.SelPoint.Code))
                        {
                            lbOriginCode.Text = App.SelPoint.Code;
                        }
                        else
                        {
                            lbOriginCode.Text = "";
                        }
                        lbOriginCountry.Text = App.SelPoint.CountryName;
                    }
                    else if (tbOrigin.Text == "")
                    {
                        tbOrigin.Text = "Origin city or airport";
                        tbOrigin.TextColor = Color.FromHex("#BBBBBB");
                        lbOriginId.Text = "";
                        lbOriginCode.Text = "";
                        lbOriginCountry.Text = "";
                    }
                }
                else
                {
                    if (App.SelPoint.Id > 0)
                    {
                        tbDestination.Text = App.SelPoint.Name;
                        if (!string.IsNullOrEmpty(App.SelPoint.Code))
                            tbDestination.Text += " (" + App.SelPoint.Code + ")";
                        tbDestination.TextColor = Color.Black;
                        lbDestinationId.Text = App.SelPoint.Id.ToString();
                        if (!string.IsNullOrEmpty(App.SelPoint.Code))
                        {
                            lbDestinationCode.Text = App.SelPoint.Code;
                        }
                        else
                        {
                            lbDestinationCode.Text = "";
                        }
                        lbDestinationCountry.Text = App.SelPoint.CountryName;
                    }
                    else if (tbDestination.Text == "")
                    {
                        tbDestination.Text = "Destination city or airport";
                        tbDestination.TextColor = Color.FromHex("#BBBBBB");
                        lbDestinationId.Text = "";
                        lbDestinationCode.Text = "";
                        lbDestinationCountry.Text = "";
                    }
                }
                // The button colours are set the same way as in HandleModalPopping: filled only
                // when both ids are set.
                if (!string.IsNullOrEmpty(lbOriginId.Text) && !string.IsNullOrEmpty(lbDestinationId.Text))
                {
                    btSearch.BackgroundColor = Color.FromHex("#29B6F6");
                    btSearch.TextColor = Color.White;
                }
                else
                {
                    btSearch.BackgroundColor = Color.White;
                    btSearch.TextColor = Color.FromHex("#29B6F6");
                }
                SelectPage = null;
                App.SelPoint = null;
            }
        }

        /// <summary>
        /// The same flow as Origin_Focused, with the result applied to the destination side.
        /// </summary>
        private void Destination_Focused(object sender, FocusEventArgs e)
        {
            SelectPage = new PointSelectPage() { ModePoint = PointType.Destination };
            App.Nav.PushAsync(SelectPage);
        }

        #endregion

        #region NewForm
        /// <summary>
        /// Swaps origin and destination. If only one side is set, its text, id and code move to the
        /// other side, and the side it left goes back to its grey placeholder. For example, origin
        /// "Paris (CDG)" with no destination gives destination "Paris (CDG)" and the origin
        /// placeholder. If neither side is set, nothing happens.
        /// </summary>
        private void ReplacePoint_Clicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(lbOriginId.Text) || !string.IsNullOrEmpty(lbDestinationId.Text))
            {
                if (string.IsNullOrEmpty(lbOriginId.Text))
                {
                    tbOrigin.Text = tbDestination.Text;
                    lbOriginId.Text = lbDestinationId.Text;
                    lbOriginCode.Text = lbDestinationCode.Text;
                    tbOrigin.TextColor = Color.Black;
                    tbDestination.Text = "Destination city or airport";
                    lbDestinationId.Text = "";
                    lbDestinationCode.Text = "";
                    tbDestination.TextColor = Color.FromHex("#BBBBBB");
                }
                else if (string.IsNullOrEmpty(lbDestinationId.Text))
                {
                    tbDestination.Text = tbOrigin.Text;
                    lbDestinationId.Text = lbOriginId.Text;
                    lbDestinationCode.Text = lbOriginCode.Text;
                    tbDestination.TextColor = Color.Black;
                    tbOrigin.Text = "Origin city or airport";
                    lbOriginId.Text = "";
                    lbOriginCode.Text = "";
                    tbOrigin.TextColor = Color.FromHex("#BBBBBB");
                }
                else
                {
                    // With both sides set, the origin values are held in temporaries so the two
                    // sides can swap; both texts are already black, so the colours are left alone.
                    string s = tbOrigin.Text;
                    string sid = lbOriginId.Text;
                    string scode = lbOriginCode.Text;
                    tbOrigin.Text = tbDestination.Text;
                    lbOriginId.Text = lbDestinationId.Text;
                    lbOriginCode.Text = lbDestinationCode.Text;
                    tbDestination.Text = s;
                    lbDestinationId.Text = sid;
                    lbDestinationCode.Text = scode;
                }
            }
        }

        /// <summary>
        /// Lowers the passenger count, never below 1.
        /// </summary>
        private void MinusPassNew_Clicked(object sender, EventArgs e)
        {
            var i = int.Parse(buttonAmountPass.Text);
            if (i > 1)
            {
                i--;
                SetStepperPropertiesNew(i);
            }
        }

        /// <summary>
        /// Writes the count and turns both steppers on, then turns off minus at 1 and plus at 4,
        /// giving an off button the light-blue text. The counts 1 and 4 must match the limits in
        /// the minus and plus handlers.
        /// </summary>
        private void SetStepperPropertiesNew(int qnt)
        {
            buttonAmountPass.Text = qnt.ToString();
            buttonMinusPass.On = true;
            buttonMinusPass.TextColor = Color.White;
            if (qnt == 1)
            {
                buttonMinusPass.On = false;
                buttonMinusPass.TextColor = Color.FromHex("#29B6F6");
            }
            buttonPlusPass.On = true;
            buttonPlusPass.TextColor = Color.White;
            if (qnt == 4)
            {
                buttonPlusPass.On = false;
                buttonPlusPass.TextColor = Color.FromHex("#29B6F6");
            }
        }

        /// <summary>
        /// Raises the passenger count, never above 4.
        /// </summary>
        private void PlusPassNew_Clicked(object sender, EventArgs e)
        {
            var i = int.Parse(buttonAmountPass.Text);
            if (i < 4)
            {
                i++;
                SetStepperPropertiesNew(i);
            }
        }

        private async void Search_Clicked(object sender, EventArgs e)
        {
            string LangForQuery = "";
            // App.CultureCode is split on '_' as language_country. Russian in either part gives
            // language "RU"; otherwise the language part is kept as is. For example, "de_AT" gives
            // "de" and "AT", and "en_RU" gives "RU" and "RU".
            string[] cut = App.CultureCode.Split(new char[] { '_' });
            if (cut[0].ToUpper() == "RU" || cut[1].ToUpper() == "RU") LangForQuery = "RU"; else LangForQuery = cut[0];
            string CountryForQuery = cut[1];
            // Nothing happens unless both points have ids; the overlay covers the form while the
            // search runs.
            if (!string.IsNullOrEmpty(lbOriginId.Text) && !string.IsNullOrEmpty(lbDestinationId.Text))
            {
                overlay.IsVisible = true;
                // The names sent on are the text before the first comma, so "Paris, France (CDG)"
                // becomes "Paris".
                SearchParam sp = new SearchParam
                {
                    OriginId = lbOriginId.Text,
                    DestinationId = lbDestinationId.Text,
                    Origin = lbOriginCode.Text,
                    Destination = lbDestinationCode.Text,
                    SearchDate = dtDeparture.Date,
                    Pax = int.Parse(buttonAmountPass.Text),
                    OriginName = tbOrigin.Text.Split(new char[] { ',' })[0],
                    DestinationName = tbDestination.Text.Split(new char[] { ',' })[0],
                    OriginCountry = lbOriginCountry.Text,
                    DestinationCountry = lbDestinationCountry.Text
                };
                if (App.UserHistory == null)
                {
                    App.UserHistory = new List<HistoryElement>();
                }
                // History entries are treated as duplicates when origin id, destination id, date
                // and passenger count all match. A new entry goes to the front, and the list is
                // cut to the 30 newest. Settings are rewritten only when an entry was added.
                if (App.UserHistory.FirstOrDefault(h => h.OriginId == sp.OriginId && h.DestinationId == sp.DestinationId &&
                    h.SearchDate == sp.SearchDate && h.Pax == sp.Pax) == null)
                {
                    HistoryElement hist = new HistoryElement()
                    {
                        OriginId = sp.OriginId,
                        DestinationId = sp.DestinationId,
                        Origin = sp.Origin,
                        Destination = sp.Destination,
                        SearchDate = sp.SearchDate,
                        Pax = sp.Pax,
                        OriginName = SomeFunctions.GetNameWithoutCode(tbOrigin.Text),
                        DestinationName = SomeFunctions.GetNameWithoutCode(tbDestination.Text)
                    };
                    App.UserHistory.Insert(0, hist);
                    if (App.UserHistory.Count > 30)
                    {
                        App.UserHistory = App.UserHistory.Take(30).ToList();
                    }
                    string strHist = GetHistoryString();
                    CrossSettings.Current.AddOrUpdateValue("userhistory", strHist);
                }
                // The Date property is a whole number of days from today to the departure; the
                // picker date has no time part, so tomorrow gives 1. Origin and Destination fall
                // back to the ids when a point has no code.
                await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Extended search started\",\"platform\":\"Android\","
                    + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Origin\":\"" + (string.IsNullOrEmpty(sp.Origin) ? sp.OriginId : sp.Origin) 
                    + "\",\"Destination\":\"" + (string.IsNullOrEmpty(sp.Destination) ? sp.DestinationId : sp.Destination) + "\",\"Date\":" 
                    + Convert.ToInt32((sp.SearchDate - DateTime.Today).TotalDays).ToString() + ",\"Passengers\":" + sp.Pax.ToString() + ",\"Country origin\":\"" 
                    + sp.OriginCountry + "\",\"Country destination\":\"" + sp.DestinationCountry + "\"}}]");

                // The result may be null; the result page below is pushed whether or not a result
                // came back.
                ExtendedResult exres0 = await App.ApiServ.ExtendedSearch(sp.OriginId, sp.DestinationId, sp.SearchDate, App.UserPermit, false, GetNonDirectType.Off,
                    sp.Pax, App.CurrencyCode, LangForQuery, CountryForQuery, App.Token, false, App.AppVer, "--");
                // The profile's search counter goes up by one for each search sent, whatever the
                // result.
                YandexMetricaUserProfile profile = new YandexMetricaUserProfile();
                profile.Apply(YandexMetricaAttribute.CustomCounter("search counter").WithDelta(1));
                YandexMetricaPCL.YandexMetrica.Implementation.SetUserProfileID(App.DeviceID);
                YandexMetricaPCL.YandexMetrica.Implementation.ReportUserProfile(profile);
                if (exres0 != null)
                {
                    // This alert text from the server offers an update through IReviewPage; the
                    // result page is still pushed afterwards.
                    if (exres0.Alert == "Old version api")
                    {
                        if (await Application.Current.MainPage.DisplayAlert("Alert", "Your version of app is too old. Please update application", "Update", "Cancel"))
                        {
                            DependencyService.Register<IReviewPage>();
                            DependencyService.Get<IReviewPage>().ReviewStart("com.landavio.priratia.pro");
                        }
                    }
                    else
                    {
                        // The counts of direct results, transfer points and transfer points with
                        // results are reported, with a null list counted as 0.
                        await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Results of extended search\",\"platform\":\"Android\","
                            + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Directs\":"
                            + (exres0.DirectRes != null ? exres0.DirectRes.Count : 0).ToString() + ",\"Transfers total\":"
                            + (exres0.TransferPoints != null ? exres0.TransferPoints.Count : 0).ToString() + ",\"Transfers with results\":"
                            + (exres0.ResultTransferPoints != null ? exres0.ResultTransferPoints.Count : 0).ToString() + "}}]");
                    }
                }
                // Builds the title "origin - destination, yyyy-MM-dd" from each side's code and
                // name.
                string resTitle = SomeFunctions.GetShortLocation(lbOriginCode.Text, sp.OriginName)
                   + " - " + SomeFunctions.GetShortLocation(lbDestinationCode.Text, sp.DestinationName)
                   + ", " + dtDeparture.Date.ToString("yyyy-MM-dd");
                TabResPage = new TabbedResultPage(exres0, sp)
                {
                    ResultTitle = resTitle,
                    BarBackgroundColor = Color.FromRgb(52, 73, 85)
                };
                // The result page is wrapped in its own NavigationPage with the same bar colour;
                // the overlay is hidden only after the push completes.
                await App.Nav.PushAsync(new NavigationPage(TabResPage)
                {
                    BarBackgroundColor = Color.FromRgb(52, 73, 85)
                });
                overlay.IsVisible = false;
            }
        }
        #endregion
        /// <summary>
        /// Serialises App.UserHistory for the "userhistory" setting. Each entry joins origin id,
        /// code and name, destination id, code and name, the date as yyyy-MM-dd, and the passenger
        /// count with '='. Entries are joined with '|', for example
        /// "1=CDG=Paris=2=SVO=Moscow=2024-05-01=1|…".
        /// </summary>
        private string GetHistoryString()
        {
            List<string> lHist = new List<string> { };
            foreach (HistoryElement h in App.UserHistory)
            {
                string eHist = h.OriginId + "=" + h.Origin + "=" + h.OriginName + "=" + h.DestinationId + "=" + h.Destination + "=" + h.DestinationName + "=" + h.SearchDate.ToString("yyyy-MM-dd") + "=" + h.Pax.ToString();
                lHist.Add(eHist);
            }
            return string.Join("|", lHist);
        }

        /// <summary>
        /// Opens the saved searches in a HistoryPage, wrapped in a NavigationPage with the same bar
        /// colour as the result page.
        /// </summary>
        private async void History_Clicked(object sender, EventArgs e)
        {
            await App.Nav.PushAsync(new NavigationPage(new HistoryPage())
            {
                BarBackgroundColor = Color.FromRgb(52, 73, 85)
            });
        }

        /// <summary>
        /// Posts a share event to analytics, then opens the system share sheet with a title, a
        /// message and the download link.
        /// </summary>
        private async void Share_Clicked(object sender, EventArgs e)
        {
            await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Share app from search form\",\"platform\":\"Android\","
                    + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"}}]");
            var uAPK = "https://app-download.example/download";

            await Xamarin.Essentials.Share.RequestAsync(new ShareTextRequest
            {
                Title = "I use PriraTia app for planning my nonrev travel",
                Text = "Seems that it useful tool for planning nonrev travel. This is the link for downloading mobile application PriraTia from AppStore or Google Play:",
                Uri = uAPK
            });
        }
    }
}
