/*
 * Shows the settings tab with the airline code from App.UserAC, and pushes the airline and
 * permitted pages onto App.Nav when they are tapped. OnAppearing runs at most one of two one-time
 * branches, both guarded by First. With no code, it posts a "First launch" event and opens a modal
 * AirlineSelectPage; HandleModalPopping catches that modal's closing and refreshes the label. With
 * a code, it posts "Settings open" if this page is the visible tab. UserCompany holds the code
 * last shown, so later appearances redraw the label only when App.UserAC has changed.
 */
using Plugin.Settings;
using System;
using System.CodeDom.Compiler;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PriraTia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingPage : ContentPage
    {
        /// <summary>
        /// Stays true until one OnAppearing branch sends its one-time event, and both branches
        /// clear it.
        /// </summary>
        private bool First { get; set; }
        private string UserCompany { get; set; }
        /// <summary>
        /// True when App.Airlines had entries at construction, or after SetSelectedAirline matched
        /// a code.
        /// </summary>
        private bool AllACLoad { get; set; }
        public SettingPage()
        {
            InitializeComponent();

            this.First = true;
            this.AllACLoad = (App.Airlines != null && App.Airlines.Count > 0);

            var tapAC = new TapGestureRecognizer();
            tapAC.Tapped += (s, ee) => this.OnAirlineClicked(s, ee);
            stackAirline.GestureRecognizers.Add(tapAC);
            var tapPT = new TapGestureRecognizer();
            tapPT.Tapped += (s, ee) => this.OnPermitClicked(s, ee);
            stackPermit.GestureRecognizers.Add(tapPT);

            if (!String.IsNullOrEmpty(App.UserAC))
            {
                this.UserCompany = App.UserAC;
                SetSelectedAirline(App.UserAC);
            }
        }
        protected override async void OnAppearing()
        {
            if (String.IsNullOrEmpty(App.UserAC) && First)
            {
                DateTime dt = DateTime.Now;
                // The event body is hand-built JSON. device_id is App.DeviceID when App.IsProd,
                // else App.Token, and the date parts are unpadded, so March gives 3.
                await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\"," +
                    "\"event_type\":\"First launch\"" +
                    ",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() +
                    ",\"user_properties\":" +
                    "{\"YYYY\":" + dt.Year.ToString() +
                    ",\"MM\":" + dt.Month.ToString() +
                    ",\"DD\":" + dt.Day.ToString() +
                    "}}]");
                // Cleared before the push is awaited, so a later OnAppearing cannot resend the
                // first-launch event.
                First = false;
                // Subscribed before pushing, so the handler is in place when this modal closes.
                Application.Current.ModalPopping += HandleModalPopping;
                await Navigation.PushModalAsync(new NavigationPage(new AirlineSelectPage(true)));
            }
            // Assumes this page sits in a NavigationPage inside a TabbedPage whose current tab is
            // also a NavigationPage; the cast chain fails otherwise.
            if (!String.IsNullOrEmpty(App.UserAC) && First &&
                (((TabbedPage)((NavigationPage)Parent).Parent).CurrentPage as NavigationPage).CurrentPage is SettingPage)
            {
                await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\"," +
                    "\"event_type\":\"Settings open\"" +
                    ",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() +
                    ",\"user_properties\":" +
                    "{\"Aircompany\":\"" + App.UserAC +
                    "\"}}]");
                App.FirstSearchForm = true;
                First = false;
            }

            // Catches a code changed while the page was away, such as through the
            // AirlineSelectPage opened from OnAirlineClicked.
            if (!String.IsNullOrEmpty(App.UserAC) && this.UserCompany != App.UserAC)
            {
                SetSelectedAirline(App.UserAC);
                this.UserCompany = App.UserAC;
            }

            Title = "Settings";
            lbGen.TextColor = Color.FromRgb(52, 73, 85);
        }
        void SetSelectedAirline(string uac)
        {
            if (!String.IsNullOrEmpty(uac))
            {
                // Codes are compared in upper case; a code not in the list shows as "CODE (CODE)".
                var airline = App.Airlines?.FirstOrDefault(x => x.Code == uac.ToUpper());
                // Also null when App.Airlines is null, which gives the fallback label.
                if (airline != null)
                {
                    lbAirline.Text = airline.Airline + " (" + airline.Code + ")";
                    this.AllACLoad = true;
                }
                else
                    lbAirline.Text = uac + " (" + uac + ")";
            }
        }
        void HandleModalPopping(object sender, ModalPoppingEventArgs e)
        {
            // Other modals leave the handler attached; only the airline page's closing
            // unsubscribes it.
            if ((e.Modal as NavigationPage).CurrentPage is AirlineSelectPage)
            {
                if (!String.IsNullOrEmpty(App.UserAC))
                {
                    SetSelectedAirline(App.UserAC);
                }

                Application.Current.ModalPopping -= HandleModalPopping;
            }
        }
        async void OnAirlineClicked(object sender, EventArgs e)
        {
            NavigationPage nav = new NavigationPage(new AirlineSelectPage(false))
            {
                BarBackgroundColor = Color.FromRgb(59, 59, 59)
            };
            await App.Nav.PushAsync(nav);
        }
        async void OnPermitClicked(object sender, EventArgs e)
        {
            NavigationPage nav = new NavigationPage(new PermittedPage())
            {
                BarBackgroundColor = Color.FromRgb(59, 59, 59)
            };
            await App.Nav.PushAsync(nav);
        }
    }
}
