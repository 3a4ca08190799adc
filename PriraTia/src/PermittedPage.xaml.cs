/*
 * Filters the airlines held in App.Airlines down to those whose codes appear in the dash-separated
 * App.UserPermit string, then exposes the result as ArrPermit for the page's bindings by binding
 * the page to itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriraTia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PermittedPage : ContentPage
    {
        public Airline0[] ArrPermit { get; set; }

        public PermittedPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            List<Airline0> airlines = App.Airlines;
            if (!string.IsNullOrEmpty(App.UserPermit))
            {
                // For example, "AB-CD" yields codes AB and CD; an airline is kept only if its Code
                // equals one exactly.
                var arrpermit = App.UserPermit.Split('-');
                if (airlines != null)
                {
                    ArrPermit = airlines.Where(x => arrpermit.Contains(x.Code)).ToArray();
                }
                else
                {
                    ArrPermit = new Airline0[0];
                }
            }
            else
            {
                // An empty array rather than null gives bindings an empty list.
                ArrPermit = new Airline0[0];
            }
            // Set last so bindings read the finished ArrPermit.
            BindingContext = this;
        }
        protected override void OnAppearing()
        {
            ((NavigationPage)Parent).Title = "Permitted airlines";
        }
        private void DeselectItem(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }
    }
}
