/*
 * Lists the user's saved searches from App.UserHistory, rebuilding them on each appearance and
 * labelling entries that lack an airport code. When this is the selected tab, appearing posts a
 * History analytics event and sets App.FirstSearchForm. Tapping an entry stores it in
 * App.HistorySP and switches to the first tab.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriraTia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryPage
    {
        public HistoryElement[] Items { get; set; }

        public HistoryPage()
        {
            InitializeComponent();
            InitItems();
            MyListView.ItemsSource = Items;
        }

        /// <summary>
        /// The list is rebuilt here so that history changed elsewhere shows up when the page is
        /// revisited.
        /// </summary>
        protected override async void OnAppearing()
        {
            Title = "Search history";
            InitItems();
            MyListView.ItemsSource = Items;
            // Expects this page inside a NavigationPage inside a TabbedPage; the event is sent
            // only when that tab is the current one.
            if (((Parent as NavigationPage).Parent as TabbedPage).CurrentPage is NavigationPage tab && tab.CurrentPage is HistoryPage)
            {
                await SomeFunctions.AmplitudePOST($"[{{\"device_id\":\"{(App.IsProd ? App.DeviceID : App.Token)}\",\"event_type\":\"History\",\"platform\":\"Android\",{SomeFunctions.GetDeviceInfo()},\"user_properties\":{{\"Aircompany\":\"{App.UserAC}\"}}}}]");
                App.FirstSearchForm = true;
            }
        }

        public void RefreshListView(HistoryElement[] Items_)
        {
            MyListView.ItemsSource = Items_;
        }

        private void InitItems()
        {
            Items = App.UserHistory.ToArray();
            foreach (HistoryElement h in Items)
            {
                // Example: an empty Origin with OriginName "Paris, France" becomes "All airports
                // near Paris".
                if (string.IsNullOrEmpty(h.Origin))
                    h.Origin = "All airports near " + h.OriginName.Split(',')[0];
                if (string.IsNullOrEmpty(h.Destination))
                    h.Destination = "All airports near " + h.DestinationName.Split(',')[0];
            }
        }

        private void DeselectItem(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

        void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;
            if (e.Item is HistoryElement item)
            {
                // A past search date is moved to today at midnight before the entry is reused.
                if (item.SearchDate < DateTime.Now)
                    item.SearchDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                App.HistorySP = item;
                var tabs = (Parent as NavigationPage).Parent as TabbedPage;
                tabs.CurrentPage = tabs.Children[0];
            }
            ((ListView)sender).SelectedItem = null;
        }
    }
}
