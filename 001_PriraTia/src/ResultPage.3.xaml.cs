namespace PriraTia
{
	using System;
	using System.Threading.Tasks;
	using PriraTia.Helpers;
	using PriraTia.Model;
	using PriraTia.ViewModel;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ResultPage : ContentPage
	{
		private StackLayout stackFirstFlight;
		private Label labFirstTitle;
		private ListView MyFirstFlight;
		private StackLayout stackSelectFirstFlight;
		private Label labSelTitle;
		private StackLayout stackTrans;
		private Label labTrans;
		private StackLayout stackFirst;
		private Label llNoResult;
		private ListView MyListView;
		private Label llTryTransfer;
		private Button btAction;
		private UnderlineButton btCheckTransfer;
		private Button btPrice;

		public ResultPage()
		{
			InitializeComponent();
			// Hidden until a transfer search is requested through ShowFirstFlights.
			stackFirstFlight.IsVisible = false;

			ListFirstFlight = new ListFirstFlight();

			MyFirstFlight.ItemsSource = ListFirstFlight;
			MyListView.ItemSelected += (sender, e) =>
			{
				// ItemSelected also fires with a null item when a selection is cleared; those
				// events are ignored.
				if (e.SelectedItem == null)
				{
					return;
				}

				// Unbookable flights are blocked here, before the flight is stored as selected, so
				// PassengersPage is never opened for them.
				if (!((SiteFlight)e.SelectedItem).is_booking_available)
				{
					DisplayAlert("Info", "This booking for this ticket is unavailable", "Ok");
					return;
				}

				SelectedFlight.GetInstance().SetSelctedFlight((SiteFlight)e.SelectedItem);
				Navigation.PushModalAsync(new PassengersPage());
			};
		}

		private void InitializeComponent()
		{
			BackgroundColor = Color.White;

			var accentColor = Color.FromHex("#29B6F6");
			var separatorColor = Color.FromHex("#EDEDED");

			var mainLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Padding = new Thickness(0, 0, 0, 0),
				Margin = new Thickness(0),
				Spacing = 0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			// first flight list
			stackFirstFlight = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Padding = new Thickness(0, 0, 0, 0),
				Margin = new Thickness(0, 15, 0, 0),
				Spacing = 0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start,
				IsVisible = false,
				HeightRequest = 200
			};

			labFirstTitle = new Label
			{
				TextColor = Color.Black,
				Text = "You selected FIRST FLIGHT",
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Margin = new Thickness(15, 0, 0, 15),
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
			};
			stackFirstFlight.Children.Add(labFirstTitle);

			MyFirstFlight = new ListView(ListViewCachingStrategy.RecycleElement)
			{
				HasUnevenRows = true,
				VerticalOptions = LayoutOptions.StartAndExpand,
				IsGroupingEnabled = false,
				SeparatorColor = separatorColor,
				Margin = new Thickness(0, 0, 0, 0),
				ItemTemplate = new DataTemplate(LoadFirstFlightTemplate)
			};
			MyFirstFlight.SetBinding(ListView.ItemsSourceProperty, "ListFirstFlight");
			MyFirstFlight.ItemTapped += Handle_ItemTapped_0;
			MyFirstFlight.ItemSelected += DeselectItem;
			stackFirstFlight.Children.Add(MyFirstFlight);
			mainLayout.Children.Add(stackFirstFlight);

			// select first flight title
			stackSelectFirstFlight = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Padding = new Thickness(0, 0, 0, 0),
				Margin = new Thickness(0, 0, 0, 0),
				Spacing = 0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start
			};

			labSelTitle = new Label
			{
				TextColor = Color.Black,
				Text = "Choose a FIRST FLIGHT to get a list of suitable second flights",
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Margin = new Thickness(15, 15, 0, 15),
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
			};
			stackSelectFirstFlight.Children.Add(labSelTitle);
			mainLayout.Children.Add(stackSelectFirstFlight);

			// transfer info
			stackTrans = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Spacing = 0,
				Margin = new Thickness(0),
				Padding = new Thickness(20, 10, 0, 10),
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.Center,
				IsVisible = false,
				HeightRequest = 40
			};

			stackTrans.Children.Add(new Image
			{
				Source = ImageSource.FromFile("clock0.png"),
				Margin = new Thickness(0, 10, 0, 10),
				HorizontalOptions = LayoutOptions.EndAndExpand,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 20
			});

			labTrans = new Label
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(5, 0, 0, 0),
				TextColor = Color.Black,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
			};
			stackTrans.Children.Add(labTrans);
			mainLayout.Children.Add(stackTrans);

			// search results
			stackFirst = new StackLayout
			{
				Padding = new Thickness(0, 0, 0, 20),
				Margin = new Thickness(0, 0, 0, 0),
				Spacing = 0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.StartAndExpand
			};

			llNoResult = new Label
			{
				Text = "No results",
				FontAttributes = FontAttributes.Bold,
				TextColor = Color.Black,
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Start,
				Margin = new Thickness(0, 50, 0, 0),
				IsVisible = false
			};
			stackFirst.Children.Add(llNoResult);

			MyListView = new ListView(ListViewCachingStrategy.RecycleElement)
			{
				HasUnevenRows = true,
				VerticalOptions = LayoutOptions.StartAndExpand,
				IsGroupingEnabled = true,
				SeparatorColor = separatorColor,
				ItemTemplate = new DataTemplate(LoadFlightTemplate),
				GroupHeaderTemplate = new DataTemplate(LoadGroupHeaderTemplate)
			};
			MyListView.SetBinding(ListView.ItemsSourceProperty, "groupedList");
			MyListView.ItemTapped += Handle_ItemTapped;
			MyListView.ItemSelected += DeselectItem;
			stackFirst.Children.Add(MyListView);

			llTryTransfer = new Label
			{
				Text = "Try to take a look at transfer flights",
				TextColor = Color.Black,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Start,
				Margin = new Thickness(0, 10, 0, 0),
				IsVisible = false
			};
			stackFirst.Children.Add(llTryTransfer);
			mainLayout.Children.Add(stackFirst);

			// buttons
			btAction = new Button
			{
				Text = "NEW SEARCH",
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button)),
				TextColor = Color.White,
				BorderColor = accentColor,
				BackgroundColor = accentColor,
				BorderWidth = 2,
				CornerRadius = 8,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(40, 20, 40, 20),
				HeightRequest = 60
			};
			btAction.Clicked += Action_Clicked;
			mainLayout.Children.Add(btAction);

			btCheckTransfer = new UnderlineButton
			{
				Text = "Check transfer flights",
				FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Button)),
				TextColor = accentColor,
				BackgroundColor = Color.White,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start,
				Margin = new Thickness(40, 0, 40, 5)
			};
			btCheckTransfer.Clicked += CheckTransfer_Clicked;
			mainLayout.Children.Add(btCheckTransfer);

			btPrice = new Button
			{
				Text = "Commercial fares from $450",
				FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Button)),
				TextColor = Color.White,
				BorderColor = accentColor,
				BackgroundColor = accentColor,
				BorderWidth = 2,
				CornerRadius = 8,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(40, 0, 40, 20),
				HeightRequest = 40
			};
			btPrice.Clicked += btPrice_Clicked;
			mainLayout.Children.Add(btPrice);

			Content = mainLayout;
		}

		public void Handle_ItemTapped_0(object sender, ItemTappedEventArgs e)
		{
			return;
		}

		/// <summary>
		/// Update adapter
		/// </summary>
		public ListFirstFlight ListFirstFlight { get; set; }

		public GroupedListSiteFlight groupedList { get; set; }

		public async Task UpdateInterface()
		{
			// With no results at all, the airline lookup is skipped and only the "No results"
			// label is shown.
			if (ResultActivity.results == null)
			{
				llNoResult.IsVisible = true;
				return;
			}

			var airlines = ResultActivity.results;

			Airlines air = new Airlines(this);

			await air.GetAirline();

			// error while reading
			if (air.Error)
			{
				llNoResult.Text = "Unreadable results received.";
				llNoResult.IsVisible = true;
				return;
			}

			// load local results
			if (air.GetAirlines == null || air.GetAirlines.Count == 0)
			{
				air.LoadLocal(this);
			}

			SiteFlightViewModel am = new SiteFlightViewModel();
			am.SetViewData(airlines, air);
			llNoResult.IsVisible = false;
			groupedList = new GroupedListSiteFlight(am.VList);
			MyListView.ItemsSource = groupedList;

			// Checked after the list is bound, so an empty result array still gets an (empty)
			// grouped list and the "No results" label stays visible.
			if (airlines.Length == 0)
			{
				llNoResult.IsVisible = true;
			}

			if (air.GetAirlines != null && air.GetAirlines.Count > 0)
			{
				MyListView.IsVisible = true;
			}
			else
			{
				MyListView.IsVisible = false;
			}

			// Runs last so the slow-connection notice overrides any earlier text and visibility
			// set on llNoResult.
			if (air.FromLocal)
			{
				llNoResult.Text = "Showing local results because of slow internet connection.";
				llNoResult.IsVisible = true;
			}
		}

		/// <summary>
		/// get first flight listview visible
		/// </summary>
		/// <param name="visible">
		/// The visible.
		/// </param>
		public void FirstListViewVisibility(bool visible)
		{
			stackFirstFlight.IsVisible = visible;
		}

		/// <summary>
		/// Go to New Search / MainPage
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		public void Action_Clicked(object sender, EventArgs e)
		{
			Navigation.PushModalAsync(new MainPage());
		}

		/// <summary>
		/// Get first flight items
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		public void CheckTransfer_Clicked(object sender, EventArgs e)
		{
			ShowFirstFlights();
		}

		/// <summary>
		/// Show the first flights
		/// </summary>
		public void ShowFirstFlights()
		{
			llNoResult.IsVisible = false;
			MyListView.IsVisible = false;

			// set title
			if (ResultActivity.iAirlines > 0)
			{
				labFirstTitle.Text = "";

				// get all routes
				Helpers.FirstRoutes firstRoutes = new Helpers.FirstRoutes(this);

				// Without results there is nothing to route from, so the first-flight list keeps
				// its previous contents.
				if (ResultActivity.results != null)
				{
					SiteFlightViewModel first = new SiteFlightViewModel();
					firstRoutes.GetIntRoutes(ResultActivity.results[0].booking_token, ResultActivity.iAirlines);
					var data = firstRoutes.Get();

					if (data != null)
					{
						first.SetViewData(data);
						// Cleared and refilled in place so the bound ListFirstFlight collection
						// stays the same instance.
						ListFirstFlight.Clear();
						ListFirstFlight.AddRange(first.VList);
						MyFirstFlight.ItemsSource = ListFirstFlight;

						// list view visibility
						if (first.VList.Count > 0)
						{
							MyFirstFlight.IsVisible = true;
							llTryTransfer.IsVisible = false;
						}
						else
						{
							MyFirstFlight.IsVisible = false;
							llTryTransfer.IsVisible = true;
						}
					}
				}
			}
			else
			{
				labFirstTitle.Text = "You selected FIRST FLIGHT";

				// get and set first route
				FirstRoutes firstRoutes = new FirstRoutes(this);
				firstRoutes.SetFlight(ResultActivity.results);

				var data = firstRoutes.Get();
				if (data != null)
				{
					SiteFlightViewModel first = new SiteFlightViewModel();

					first.SetViewData(data);
					// This branch binds a new list directly, replacing the shared ListFirstFlight
					// as the item source.
					MyFirstFlight.ItemsSource = first.VList;

					llTryTransfer.IsVisible = false;
				}
			}

			stackTrans.IsVisible = false;
			stackFirstFlight.IsVisible = true;
		}

		/// <summary>
		/// show search result
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		public void btPrice_Clicked(object sender, EventArgs e)
		{

			// get search Result.
			var activeAirlines = new Airlines(this);
			activeAirlines.SetActiveCarrierNames();
			var titlePrice = "";
			titlePrice = Price.FetchPrice(activeAirlines);
			// FetchPrice returns "-1" and "0" as markers rather than prices; any other value is
			// shown as a dollar amount.
			if (titlePrice.Equals("-1"))
			{
				btPrice.Text = "Commercial fares below $450";
			}
			else if (titlePrice.Equals("0"))
			{
				btPrice.Text = "No commercial fares found";
			}
			else
			{
				btPrice.Text = "Commercial fares from $" + titlePrice;
			}
		}
	}
}
