/*
 * Builds the result page in code as one vertical stack: a hidden panel for the chosen first
 * flight, a prompt, a hidden transfer row, the grouped results list and three buttons.
 */
namespace PriraTia
{
	using System;
	using System.Threading.Tasks;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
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
		/// <summary>
		/// Grouped list bound to groupedList, drawn with its own group header template.
		/// </summary>
		private ListView MyListView;
		private Label llTryTransfer;
		private Button btAction;
		private UnderlineButton btCheckTransfer;
		private Button btPrice;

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
				ItemTemplate = new DataTemplate(new FirstFlightTemplate { root = this }.LoadDataTemplate)
			};
			MyFirstFlight.SetBinding(ListView.ItemsSourceProperty, "ListFirstFlight");
			MyFirstFlight.ItemTapped += Handle_FirstFlightItemTapped;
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
				GroupHeaderTemplate = CreateGroupHeaderTemplate()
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
	}
}
