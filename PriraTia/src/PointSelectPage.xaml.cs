/*
 * Lets the user search the shared location list and pick one entry. If the locations are not
 * loaded when the page appears, an overlay is shown and a one-second timer polls App.Locations
 * until it has items, then the full list is shown. Typing filters the list, and tapping an item
 * stores it in App.SelPoint and pops the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriraTia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PointSelectPage : ContentPage
    {
        public string ReturnText = "";
        public string ReturnCode = "";
        public int ReturnId;
        public List<Location> PointsResource;

        public Location[] Points { get; set; }
        public PointType ModePoint;

        public PointSelectPage()
        {
            InitializeComponent();

            if (App.Locations!=null)
            {
                PointsResource = App.Locations;
            }else
            {
                PointsResource = new List<Location>();
            }

            Points = new Location[0];
            BindingContext = this;
        }

        protected override void OnAppearing()
        {
            Title = "Flights";
            if(App.Locations!=null && App.Locations.Count>0)
            {
                PointsResource = App.Locations;
                tbOrigin0.Focus();
            }
            else
            {
                overlay.IsVisible = true;
                // The timer keeps firing while OnTimerClick returns true, which is while
                // App.Locations is null or empty.
                Device.StartTimer(TimeSpan.FromSeconds(1), OnTimerClick);
            }
        }

        bool OnTimerClick()
        {
            var cond = App.Locations==null || App.Locations.Count==0;
            if (!cond)
                TimerStop();
            return cond;
        }

        void TimerStop()
        {
            overlay.IsVisible = false;
            PointsResource = App.Locations;
            // Once loading finishes, every location is listed until the user types.
            Points = PointsResource.ToArray();
            PointList.ItemsSource = Points;
            tbOrigin0.Focus();
        }

        private void Origin0_TextChanged(object sender, TextChangedEventArgs e)
        {
            var tbText = tbOrigin0.Text;
            // Empty input and the placeholder text start no search, so the list keeps its previous
            // items.
            if(tbText!="" && tbText!="Name of airport/ city or IATA code")
            {
                // For input "lon", a location whose Code is "LON" goes first, followed by up to 20
                // locations whose English name contains "LON" in any case.
                var exact = PointsResource.Where(x => x.Code == tbText.ToUpper()).Take(1).FirstOrDefault();
                var points = PointsResource.Where(x => x.Name_en != null && x.Name_en.ToUpper().Contains(tbText.ToUpper())).Take(20).ToList();
                if(exact!=null)
                {
                    points.Insert(0,exact);
                }

                Points = points.ToArray();
                PointList.ItemsSource = Points;
            }
        }

        async void OnItemTapped(Object sender, ItemTappedEventArgs e)
        {
            if (e.Item is Location point)
            {
                // The page's ModePoint is stored as PType alongside the tapped location's fields.
                App.SelPoint = new SelectedPoint { Name =point.NameWithCountry, Code = point.Code, Id = point.Id, PType = ModePoint, CountryName = point.Name_country };
                await App.Nav.PopAsync();
            }
        }

        void DeselectItem(Object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

        void Back_Clicked(Object sender, System.EventArgs e)
        {
            // Leaves the page without setting App.SelPoint.
            App.Nav.PopAsync();
        }
    }
}
