/*
 * Lets the user pick their working airline from the shared App.Airlines list, filtering it by code
 * or name as they type. If that list is not loaded yet when the page appears, an overlay is shown
 * and OnTimerClick polls every 500 ms until the list has items, then TimerStop fills the list
 * view. Tapping an airline asks for two confirmations, then stores the code, reports it to
 * analytics and fetches the permitted carriers. The joined carriers are stored, and the page
 * closes by modal pop or App.Nav pop, depending on the constructor flag.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using YandexMetricaPCL;
using Plugin.Settings;

namespace PriraTia
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AirlineSelectPage : ContentPage
    {
        /// <summary>
        /// ACResource is the full list that searches filter from, while ACompanys is the subset
        /// currently shown.
        /// </summary>
        public List<Airline0> ACResource;
        public Airline0[] ACompanys { get; set; }
        /// <summary>
        /// Set once in the constructor; it decides how the page is closed after a confirmed choice.
        /// </summary>
        bool IsModal { get; set; }
        public AirlineSelectPage(bool _IsModal)
        {
            InitializeComponent();
            IsModal = _IsModal;
            NavigationPage.SetHasNavigationBar(this, false);
            

            ACResource = App.Airlines;
            // App.Airlines may still be null here, so an empty array keeps the binding valid until
            // polling fills it.
            if (ACResource != null)
                ACompanys = ACResource.ToArray();
            else
                ACompanys = new Airline0[] { };
            BindingContext = this;
        }

        bool OnTimerClick()
        {
            // Returning true keeps the Device.StartTimer loop running, so polling continues while
            // the list is null or empty and stops on the first tick that finds items.
            bool IsContinue = App.Airlines == null || App.Airlines.Count == 0;
            if (!IsContinue)
                TimerStop();
            return IsContinue;
        }

        void TimerStop()
        {
            // Hides the loading overlay that OnAppearing showed while waiting.
            overlay.IsVisible = false;
            ACResource = App.Airlines;
            ACompanys = ACResource.ToArray();
            ComList.ItemsSource = ACompanys;
            tbCode.Focus();
        }

        protected override void OnAppearing()
        {
            ((NavigationPage)Parent).Title = "Work airline";
            // With data already present the overlay is skipped; otherwise the overlay and a 500 ms
            // poll are started.
            if (App.Airlines != null && App.Airlines.Count > 0)
                ACompanys = App.Airlines.ToArray();
            else
            {
                overlay.IsVisible = true;
                Device.StartTimer(TimeSpan.FromMilliseconds(500), OnTimerClick);
            }
            tbCode.Focus();
        }

        void Code_TextChanged(object sender, TextChangedEventArgs e)
        {
            var Code = tbCode.Text;
            // Empty text, the placeholder string and text starting with '*' leave the current list
            // unchanged.
            if (Code != "" && Code != "Search airline" && Code[0]!='*')
            {
                List<Airline0> list = new List<Airline0>();
                // Exact code matches come first, then other airlines whose name contains the text,
                // so typing "su" lists code "SU" first and then names containing "SU".
                list.AddRange(ACResource.Where(x => x.Code == Code.ToUpper()));
                list.AddRange(ACResource.Where(x => x.Code != Code.ToUpper() && (x.Airline.ToUpper()).Contains(Code.ToUpper())));
                ACompanys = list.ToArray();
                ComList.ItemsSource = ACompanys;
            }
        }


        private async void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item is Airline0 selectedAirline)
            {
                var result = await Application.Current.MainPage.DisplayAlert("Confirm choice", "Your choice is " + selectedAirline.Airline + " (" + selectedAirline.Code + ").\n Is this correct?\n\n\n ", "SURE", "NO");
                if (result)
                {
                    // Only a second "YES" saves anything; "NO" on either alert leaves settings
                    // untouched.
                    var result2 = await Application.Current.MainPage.DisplayAlert("Attention", "After performing this action your list of permitted airlines will be cleared. Also, new list for choosen airline will be loaded. Do you want to continue?","YES", "NO");
                    if (result2)
                    {
                        // Saved to persistent settings as well as App.UserAC, so both the stored
                        // value and the in-memory value hold the new code.
                        CrossSettings.Current.AddOrUpdateValue("userac", selectedAirline.Code, null);
                        App.UserAC = selectedAirline.Code;
                        await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"My ac selected\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + selectedAirline.Code + "\"}}]");
                        YandexMetricaUserProfile up = new YandexMetricaUserProfile();
                        up.Apply(YandexMetricaAttribute.CustomString("my ac").WithValue(selectedAirline.Code));
                        YandexMetricaPCL.YandexMetrica.Implementation.SetUserProfileID(App.DeviceID);
                        YandexMetricaPCL.YandexMetrica.Implementation.ReportUserProfile(up);
                        var lstPermitted = await App.ApiServ.GetPermittedAC(selectedAirline.Code);
                        // With no permitted carriers the user is only notified; strPermit below
                        // then becomes an empty string.
                        if (lstPermitted.Count == 0)
                            await Application.Current.MainPage.DisplayAlert("Attention",
                                "Seems that we don't have a list of authorized carriers for your airline. In that case, we provide all available airlines in search results. For filtering, you can send a list of authorized carriers to hello@crewfares.example. Thank you in advance to help us in developing the service.", "OK");
                        // Permits are joined with "-", so permits "A" and "B" are stored as "A-B".
                        var strPermit = string.Join("-", lstPermitted.Select(x=>x.Permit));
                        CrossSettings.Current.AddOrUpdateValue("userpermit", strPermit, null);
                        App.UserPermit = strPermit;
                        App.GotoConfig = true;
                        // Modal pages must be popped from the modal stack; otherwise the page is
                        // popped from App.Nav.
                        if (IsModal)
                        {
                            tbCode.Unfocus();
                            await Navigation.PopModalAsync();
                        }
                        else
                            await App.Nav.PopAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the selection after each pick so the tapped row does not stay highlighted.
        /// </summary>
        private void DeselectItem(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }


    }
}
