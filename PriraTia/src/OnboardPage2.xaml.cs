/*
 * Builds three onboarding slides, with font sizes and one image margin chosen from
 * App.ScreenHeight, and binds the page to itself so the XAML can show them from OnboardArray. Each
 * change of the carousel's current slide posts a "Show screen onboarding" event carrying that
 * slide's Index and Name. The close handler posts a "Get started" event, then replaces the app's
 * main page with a new navigation stack rooted at MainPage.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace PriraTia
{
    public partial class OnboardPage2 : ContentPage
    {
        /// <summary>
        /// Filled once in the constructor before BindingContext is set, so the first binding pass
        /// already sees all three slides.
        /// </summary>
        public OnboardModel[] OnboardArray { get; set; }

        public OnboardPage2()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            var textSize = 0;
            var textSize2 = 0;
            // Assigned in every branch below, so it is definitely assigned; only the second slide
            // uses it as its image margin.
            Thickness thickness;

            // Height bands are up to 900, 901–1200, 1201–1800 and above. For example, a height of
            // 1000 falls in the second band: body size 14, title size 18, button width 240 and
            // side margins of 85.
            if (App.ScreenHeight <= 900)
            {
                textSize = 12;
                textSize2 = 15;
                ButOn.WidthRequest = 240;
                thickness = new Thickness(70, 0, 70, 0);

            }
            else if (App.ScreenHeight <= 1200)
            {
                textSize = 14;
                textSize2 = 18;
                ButOn.WidthRequest = 240;
                thickness = new Thickness(85, 0, 85, 0);

            }
            else if (App.ScreenHeight <= 1800)
            {
                textSize = 16;
                textSize2 = 18;
                ButOn.WidthRequest = 280;
                thickness = new Thickness(90, 0, 90, 0);

            }
            else
            {
                textSize = 18;
                textSize2 = 22;
                ButOn.WidthRequest = 280;
                thickness = new Thickness(100, 0, 100, 0);

            }

            var onboardlist = new List<OnboardModel>();

            // Each colour word begins with Environment.NewLine, so every colour rule sits on its
            // own line, and the word itself takes that colour while the rest of the line stays
            // dark grey.
            var desc = new FormattedString();
            desc.Spans.Add(new Span() { Text = "Numbers show amounts of available seats. Color is our forecast to take a seat on board.", TextColor = Color.FromHex("#333333") });
            desc.Spans.Add(new Span() { Text = Environment.NewLine + "Green", TextColor = Color.FromHex("#92C55A") });
            desc.Spans.Add(new Span() { Text = " — your good chance!", TextColor = Color.FromHex("#333333") });
            desc.Spans.Add(new Span() { Text = Environment.NewLine + "Yellow", TextColor = Color.FromHex("#F9AA33") });
            desc.Spans.Add(new Span() { Text = " — so-so, have to be plan B.", TextColor = Color.FromHex("#333333") });
            desc.Spans.Add(new Span() { Text = Environment.NewLine + "Red", TextColor = Color.FromHex("#FF643B") });
            desc.Spans.Add(new Span() { Text = " — probably, no empty seats on this flight.", TextColor = Color.FromHex("#333333") });
            var desc2 = new FormattedString();
            desc2.Spans.Add(new Span() { Text = "Press to bell button in search details and get a push with update status of your flight", TextColor = Color.FromHex("#333333") });
            var desc3 = new FormattedString();
            desc3.Spans.Add(new Span() { Text = "Now if you were bumped and couldn't flight out you can get plan B in seconds. We prepare for you list of stopovers and help to choose suitable flights.", TextColor = Color.FromHex("#333333") });


            // Unlike the other slides, this description uses textSize - 2, giving 10 in the
            // smallest band and 16 in the largest.
            OnboardModel onmodel1 = new OnboardModel()
            {
                Index = 1,
                Name = "Color_and_number",
                Title = $"Flight loads data forecast{Environment.NewLine}about 500+ world airlines",
                TitleFontSize = textSize2,
                TitleMargin = new Thickness(0, 0, 0, 10),
                TitleVerticalOption = LayoutOptions.Start,
                ImagePath = "board1.png",
                ImageMargin = new Thickness(40, 0, 40, 0),
                ImageLayoutOption = LayoutOptions.CenterAndExpand,
                Description = desc,
                DescMargin = new Thickness(0, 0, 0, 0),
                DescFontSize = textSize - 2
            };

            OnboardModel onmodel2 = new OnboardModel()
            {
                Index = 2,
                Name = "Bell",
                Title = $"Get push messages with{Environment.NewLine}changes of your flights loads",
                TitleFontSize = textSize2,
                TitleMargin = new Thickness(0, 0, 0, 20),
                TitleVerticalOption = LayoutOptions.Start,
                ImagePath = "board2.png",
                ImageMargin = thickness,

                ImageLayoutOption = LayoutOptions.CenterAndExpand,
                Description = desc2,
                DescMargin = new Thickness(0, 0, 0, 0),
                DescFontSize = textSize
            };

            // The title and image use StartAndExpand, and the description has a bottom margin of
            // 20.
            OnboardModel onmodel3 = new OnboardModel()
            {
                Index = 3,
                Name = "Transfer",
                Title = $"Create a backup plan{Environment.NewLine}in seconds",
                TitleFontSize = textSize2,
                TitleMargin = new Thickness(0, 0, 0, 0),
                TitleVerticalOption = LayoutOptions.StartAndExpand,
                ImagePath = "board3.png",
                ImageMargin = new Thickness(40, 0, 40, 0),
                ImageLayoutOption = LayoutOptions.StartAndExpand,
                Description = desc3,
                DescMargin = new Thickness(0, 0, 0, 20),
                DescFontSize = textSize
            };

            // Slides are added in Index order, 1 to 3, so their position in the list matches the
            // screen number reported in the analytics event.
            onboardlist.Add(onmodel1);
            onboardlist.Add(onmodel2);
            onboardlist.Add(onmodel3);

            OnboardArray = onboardlist.ToArray();
            BindingContext = this;
        }

        async void CloseClick(object sender, EventArgs e)
        {
           
            // The device_id is App.DeviceID in production and App.Token otherwise. GetDeviceInfo's
            // text is spliced between JSON members by plain concatenation, so it must yield
            // comma-free-edged member text for the payload to stay valid.
            await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) +
                "\",\"event_type\":\"Get started\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + "}]");

            // Navigation happens only after the awaited post returns. Replacing MainPage discards
            // this page, and App.Nav is repointed to the new stack before PopToRootAsync is called
            // on it.
            App.Current.MainPage = new NavigationPage(new MainPage());
            App.Nav = App.Current.MainPage.Navigation;
            await App.Nav.PopToRootAsync();
        }

        private async void CarouselView_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            // The cast assumes every carousel item is an OnboardModel; any other item type would
            // throw here.
            OnboardModel curitem = (OnboardModel)((CarouselView)sender).CurrentItem;

            // N_screen is the slide's Index (1–3) and Type_info its Name, e.g. "Bell". Name is
            // inserted without escaping, which works because none of the shown names contains a
            // quote.
            await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) +
                "\",\"event_type\":\"Show screen onboarding\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + "," +
                "\"event_properties\":" +
                            "{" +
                            "\"N_screen\":" + curitem.Index.ToString() + "," +
                            "\"Type_info\":\"" + curitem.Name + "\"" +
                            "}" +
                                        "}]");
        }
    }
}
