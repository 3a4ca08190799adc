/*
 * Builds the root tab bar from four pages, each wrapped in a NavigationPage: flights, favourites,
 * history and settings. On the first appearance it fetches the permitted entries for App.UserAC,
 * joins them with dashes and persists the result as "userpermit"; later appearances skip this.
 * Whenever it appears with no user AC, or with App.GotoConfig set, it switches to the settings
 * tab. On each tab change the history and favourites pages get their lists refreshed. Before that
 * refresh, history entries with an empty origin or destination are given display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Xamarin.Forms;
using Plugin.Settings;


namespace PriraTia
{
    [DesignTimeVisible(false)]
    public partial class MainPage : TabbedPage
    {
        FlightsPage TabFirst { get; set; }
        HistoryPage TabMiddle { get; set; }
        FavouritesPage TabFav { get; set; }
        SettingPage TabSecond { get; set; }
        /// <summary>
        /// True until the first OnAppearing runs, so the permit lookup happens once per MainPage
        /// instance.
        /// </summary>
        bool First { get; set; }

        public MainPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            TabFirst = new FlightsPage();
            TabFav = new FavouritesPage();
            TabMiddle = new HistoryPage();
            TabSecond = new SettingPage();
            // Tab order matters: OnAppearing selects Children[3] by index, which must stay the
            // settings tab.
            Children.Add(new NavigationPage(TabFirst) { Title = "Flights", IconImageSource="flights.png", BarBackgroundColor = Color.FromRgb(59, 59, 59) });
            Children.Add(new NavigationPage(TabFav) { Title = "Favourites", IconImageSource="favfooter.png", BarBackgroundColor = Color.FromRgb(59, 59, 59) });
            Children.Add(new NavigationPage(TabMiddle) { Title ="History", IconImageSource="history2.png", BarBackgroundColor = Color.FromRgb(59, 59, 59) });
            Children.Add(new NavigationPage(TabSecond) { Title = "Settings", IconImageSource="settings.png", BarBackgroundColor = Color.FromRgb(59, 59, 59) });
            this.BarBackgroundColor = Color.White;
            this.SelectedTabColor = Color.FromHex("#29B6F6");
            this.UnselectedTabColor = Color.FromHex("#29B6F6");
            this.BarTextColor = Color.Black;
            First = true;
        }

        protected override async void OnAppearing()
        {
            if (First)
            {
                
                //Читаем разрешенные для этого владельца РА
                if (!string.IsNullOrEmpty(App.UserAC))
                {
                    List<PermittedAC> lstPermitted = new List<PermittedAC>();
                    try
                    {
                        // A failed call leaves the empty list, so nothing is stored and any
                        // earlier "userpermit" value is kept.
                        lstPermitted = await App.ApiServ.GetPermittedAC(App.UserAC);
                    }
                    catch (Exception)
                    {
                    }
                    if (lstPermitted.Count > 0)
                    {
                        // Permits "A" and "B" become "A-B"; the same string is saved to settings
                        // and to App.UserPermit.
                        string s = string.Join("-", lstPermitted.Select(x => x.Permit));
                        CrossSettings.Current.AddOrUpdateValue("userpermit", s);
                        App.UserPermit = s;
                    }

                }

                First = false;
            }
            if ( (string.IsNullOrEmpty(App.UserAC))||(App.GotoConfig) )
            {
                App.GotoConfig = false;
                // GotoConfig is cleared first so the forced jump to settings happens only once per
                // request.
                this.SelectedItem = this.Children[3];
            }

        }
        private void TabbedPage_CurrentPageChanged(object sender, EventArgs e)
        {

            //Проверяем, у какой страницы уже есть навигация, и приводим её к типу NavigationPage
            if (this.CurrentPage is NavigationPage currentPage)
            {
                // Теперь можно обратиться к свойству CurrentPage класс NavigationPage
                // и сделать дополнительные проверки
                // если перед нами историии
                if (currentPage.CurrentPage is HistoryPage hp)
                {
                    // делаем у них обновление данных
                    var hLst = App.UserHistory.ToArray();
                    foreach (HistoryElement h in hLst)
                    {
                        if (string.IsNullOrEmpty(h.Origin))
                        {
                            // A blank origin gets text from the first comma-separated part of its
                            // name, so "Paris, France" gives "All airports near Paris". The array
                            // holds the same objects as App.UserHistory, so the change persists
                            // there too.
                            h.Origin = "All airports near " + (h.OriginName.Split(','))[0];

                        }
                        if (string.IsNullOrEmpty(h.Destination))
                        {
                            h.Destination = "All airports near " + (h.DestinationName.Split(','))[0];

                        }
                    }
                    // The page receives the array snapshot taken above rather than the live
                    // collection.
                    hp.RefreshListView(hLst);
                }
                // если перед нами избранное
                if (currentPage.CurrentPage is FavouritesPage fp)
                {
                    // обновляем избранное
                    fp.RefreshListView();

                }

            }
        }
    }
}
