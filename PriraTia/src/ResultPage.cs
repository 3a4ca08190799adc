/*
 * Shows flight search results in one of four modes: direct flights, first legs to a transfer
 * point, second legs from it, or one chosen two-leg trip. The constructor sets titles and panel
 * visibility for the mode and calls InitListView, and OnAppearing calls it again, so the lists are
 * rebuilt each time the page shows. InitListView takes flights from Exres, either DirectRes or the
 * NonDirectResult whose Transfer equals Change. GetXAMLFromFlight and InitItems turn them into
 * FlightXAML rows grouped by departure date. OnAppearing then posts an analytics event, and
 * tapping a row opens the shared DirectFlightPage.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriraTia
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ResultPage : ContentPage
	{
		/// <summary>
		/// Source of every list: DirectRes holds direct flights, and NonDirectRes holds one entry
		/// per transfer point, matched against Change.
		/// </summary>
		public ExtendedResult Exres{ get; set; }
		public string ResultTitle;
		public bool First;
		public Flight SecondFlight{ get; set; }
		/// <summary>
		/// Transfer point code. It picks the NonDirectResult whose Transfer equals it and also
		/// appears in the leg titles.
		/// </summary>
		public string Change = "";
		/// <summary>
		/// One details page reused for every tap. Each tap overwrites the properties it needs
		/// before pushing it.
		/// </summary>
		DirectFlightPage dfPage;
		public ResultMode Mode;
		public Flight FirstFlight;
		public SearchParam sp;
		/// <summary>
		/// Rebuilt by each grouped InitItems call and null until the first one. SetLabels treats
		/// null the same as an empty list.
		/// </summary>
		ObservableCollection<GroupedFlightXAMLModel> groupedList{get;set;}
		public bool FirstGroupDT;
		List<FlightXAML> ListFirstFlight{ get; set; }
		List<FlightXAML> ListSecondFlight{ get; set; }
		/// <summary>
		/// Set false here. OnAppearing shows the check-transfer button in Direct mode only while
		/// this is false.
		/// </summary>
		public bool NoFindTransfer;
		public ResultPage(ResultMode _Mode,ExtendedResult _exres,string _Change,SearchParam _sp,Flight _FirstFlight,Flight _SecondFlight)
		{
			InitializeComponent();
			NoFindTransfer = false;
			Mode = _Mode;
			Exres = _exres;
		    Change = _Change;
			sp = _sp;
			FirstFlight = _FirstFlight;
			SecondFlight = _SecondFlight;
            NavigationPage.SetHasNavigationBar(this,false);
			First = true;
			dfPage = new DirectFlightPage();
			// Hidden by default. Only the non-direct modes other than ToTransfer turn it on, to
			// show the leg already chosen.
			stackFirstFlight.IsVisible = false;
			if (Mode != ResultMode.Direct)
			{
				stackSelectFirstFlight.IsVisible = true;
				FormattedString fs = new FormattedString();
				fs.Spans.Add(new Span(){Text = "Choose a ",FontAttributes = FontAttributes.None});
				fs.Spans.Add(new Span(){Text = "FIRST FLIGHT",FontAttributes = FontAttributes.None});
				// Route text for the first leg: origin to transfer point.
				fs.Spans.Add(new Span(){Text = " " + SomeFunctions.GetShortLocation(sp.Origin,sp.OriginName) + "-" + Change,FontAttributes = FontAttributes.None});
				if (Mode == ResultMode.ToTransfer)
				{
					labSelTitle.FormattedText = fs;
				}
				else
				{
					// FromTransfer and TransferResult title the second leg, transfer point to
					// destination. InitListView later hides this title for TransferResult.
					FormattedString fs2 = new FormattedString();
					fs2.Spans.Add(new Span(){Text = "Choose a ",FontAttributes = FontAttributes.None});
					fs2.Spans.Add(new Span(){Text = "SECOND FLIGHT",FontAttributes = FontAttributes.None});
					fs2.Spans.Add(new Span(){Text = " " + Change + "-" + SomeFunctions.GetShortLocation(sp.Destination,sp.DestinationName),FontAttributes = FontAttributes.None});
					labSelTitle.FormattedText = fs2;
					stackFirstFlight.IsVisible = true;
				}
			}
			else
			{
				stackSelectFirstFlight.IsVisible = false;
			}
			labSelTitle.IsVisible = true;
			btAction.IsVisible = false;
			stackTrans.IsVisible = false;
			btCheckTransfer.IsVisible = true;
			// Also called from OnAppearing, so every list and label set here is rebuilt when the
			// page appears.
			InitListView();
		}
		private void SetLabels()
		{
			// TransferResult always shows its single row and never the no-result labels. A leg
			// without a flight list never built groupedList: no result either.
			if (Mode != ResultMode.TransferResult)
			{
				if (groupedList == null || groupedList.Count == 0)
				{
					llNoResult.IsVisible = true;
					llTryTransfer.IsVisible = true;
					MyListView.IsVisible = false;
					return;
				}
			}
			llNoResult.IsVisible = false;
			llTryTransfer.IsVisible = false; 
			MyListView.IsVisible = true;
		}
		private void SetCommercialButton()
		{
			// Hidden only for TransferResult. Otherwise the default text stays unless the matching
			// fare info has a positive Amount.
			btPrice.IsVisible = false;
			if (Mode != ResultMode.TransferResult)
			{
				btPrice.IsVisible = true;
				btPrice.Text = "View commercial fares";
				if (Exres != null)
				{
					if (Mode == ResultMode.Direct)
					{
						if (Exres.DirectInfo != null)
						{
							if (Exres.DirectInfo.Amount > 0)
							{
								// Convert.ToInt32 rounds a fractional amount to the nearest whole
								// number, for example 149.6 becomes 150.
								int price = Convert.ToInt32(Exres.DirectInfo.Amount);
								btPrice.Text = "Commercial fares from " + price.ToString() + " " + Exres.DirectInfo.Currency;
							}
						}
					}
					else
					{
						if (Exres.NonDirectRes != null)
						{
							// Null when no entry matches Change. The button then keeps its default
							// text.
							NonDirectResult currNonDirect = Exres.NonDirectRes.FirstOrDefault((x) => x.Transfer == Change);
							// The first leg uses ToTransferInfo. The else branch can only be
							// FromTransfer here, so it uses FromTransferInfo.
							if (Mode == ResultMode.ToTransfer)
							{
								if (currNonDirect != null)
								{
									if (currNonDirect.ToTransferInfo != null)
									{
										if (currNonDirect.ToTransferInfo.Amount > 0)
										{
											int price = Convert.ToInt32(currNonDirect.ToTransferInfo.Amount);
											btPrice.Text = "Commercial fares from " + price.ToString() + " " + currNonDirect.ToTransferInfo.Currency;
										}
									}
								}
							}
							else
							{
								if (currNonDirect != null)
								{
									if (currNonDirect.FromTransferInfo != null)
									{
										if (currNonDirect.FromTransferInfo.Amount > 0)
										{
											int price = Convert.ToInt32(currNonDirect.FromTransferInfo.Amount);
											btPrice.Text = "Commercial fares from " + price.ToString() + " " + currNonDirect.FromTransferInfo.Currency;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Runs SetCommercialButton first because OnAppearing checks btPrice.Text against the
		/// default text to report whether a price was found.
		/// </summary>
		private void InitListView()
		{
			// Turned on for every mode. InitItems turns it off again when it shows the single
			// second-leg row.
			MyListView.IsGroupingEnabled = true;
			SetCommercialButton();
			if (Mode == ResultMode.Direct)
			{
				InitItems(Exres.DirectRes,"");
				SetLabels();
			}
			else
			{
				
				if (Mode == ResultMode.ToTransfer)
				{
					NonDirectResult currNonDirect = Exres.NonDirectRes.FirstOrDefault((x) => x.Transfer == Change);
					// If the list is null, InitItems is skipped and groupedList keeps its prior
					// value, which is null on the first build, so SetLabels shows the no-result
					// labels.
					if (currNonDirect.To_airport_transfer != null)
					{
						InitItems(currNonDirect.To_airport_transfer,"");
					}
					SetLabels();
				}
				else
				{
					if (Mode == ResultMode.FromTransfer)
					{
						DateTime FirstArrival = FirstFlight.ArrivalDateTime;
						NonDirectResult currNonDirect = Exres.NonDirectRes.FirstOrDefault((x) => x.Transfer == Change);
						labFirstTitle.Text = "Your FIRST FLIGHT " + SomeFunctions.GetShortLocation(sp.Origin,sp.OriginName) + "-" + Change;
						GroupedFlightXAMLModel group = new GroupedFlightXAMLModel();
						string DTGroupName = "0";
						// The sentinel "0" never equals a formatted date, so GetXAMLFromFlight
						// always starts a fresh group for this lone header row.
						FlightXAML fxml = GetXAMLFromFlight(FirstFlight,true,true,ref DTGroupName,ref group);
						// GetXAMLFromFlight sets 24 in FromTransfer mode. The header row of the
						// already chosen flight is reset to 0.
						fxml.HeightRow0 = 0;
						ListFirstFlight = new List<FlightXAML>();
						ListFirstFlight.Add(fxml);
						MyFirstFlight.ItemsSource = ListFirstFlight;
						if (currNonDirect.From_airport_transfer != null)
						{
							// Keeps second legs that leave between 80 minutes and 24 hours after
							// the first arrival, both ends included. Example: an arrival at 10:00
							// allows 11:20 today through 10:00 tomorrow.
							InitItems(currNonDirect.From_airport_transfer.Where(x=>x.DepartureDateTime >= FirstArrival.AddMinutes(80) && x.DepartureDateTime <= FirstArrival.AddHours(24)).ToList(),"");
						}
						
						SetLabels();
					}
					else
					{
						// TransferResult: both legs are fixed. The first leg goes in the header
						// list, and the second is the only row below.
						labFirstTitle.Text = "Your trip from " + SomeFunctions.GetShortLocation(sp.Origin,sp.OriginName) + " to " + SomeFunctions.GetShortLocation(sp.Destination,sp.DestinationName) + ", " + sp.SearchDate.ToString("dd MMMM, yyyy",App.cultureDate);
						labSelTitle.IsVisible = false;
						btAction.IsVisible = true;
						GroupedFlightXAMLModel group = new GroupedFlightXAMLModel();
						string DTGroupName = "0";
						FlightXAML fxml = GetXAMLFromFlight(FirstFlight,false,false,ref DTGroupName,ref group);
						fxml.HeightRow0 = 0;
						ListFirstFlight = new List<FlightXAML>();
						ListFirstFlight.Add(fxml);
						MyFirstFlight.ItemsSource = ListFirstFlight;
						// A non-empty name makes InitItems take its single-row, ungrouped branch.
						// That branch reads SecondFlight directly, not the list passed in.
						string DateName = FirstFlight.DepartureDateTime.ToString("dd MMMM, yyyy");
						ShowTransferForResult();
						List<Flight> SecondFlightList = new List<Flight>();
						SecondFlightList.Add(SecondFlight);
						// InitItems' single-row branch dereferences SecondFlight, hence the null
						// guard.
						if (SecondFlight != null) InitItems(SecondFlightList,DateName);
						SetLabels();
					}
				}
			}
		}
		/// <summary>
		/// Async void, so the list rebuild and button resets happen before the first await. The
		/// analytics post then completes after the page has already appeared.
		/// </summary>
		protected override async void OnAppearing()
		{
			InitListView();
			stackFirst.Margin = new Thickness(0,0,0,0);
			btCheckTransfer.IsVisible = false;
			if (Mode == ResultMode.Direct)
			{
				if (Exres.DirectRes != null)
				{
					// The event JSON is built by concatenation. device_id is App.DeviceID in
					// production and App.Token otherwise. "price from ms" is "yes" only when
					// SetCommercialButton replaced the default button text.
					await SomeFunctions.AmplitudePOST("[{" + 
													"\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\"," + 
													"\"event_type\":\"Direct show\"," + 
													"\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + "," + 
													"\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"}," + 
													"\"event_properties\":{\"Variants\":" + Exres.DirectRes.Count().ToString() + ",\"Variants_red\":" + Exres.DirectRes.Count(x => x.Rating == RType.Red).ToString() + ",\"Variants_yellow\":" + Exres.DirectRes.Count(x => x.Rating == RType.Yellow).ToString() + ",\"Variants_green\":" + Exres.DirectRes.Count(x => x.Rating == RType.Green).ToString() + ",\"price from ms\":\"" + (btPrice.Text == "View commercial fares" ? "no" : "yes") + "\"}" + 
													"}]");
				}
				// Only Direct mode gets a 15-unit top margin. The start of the method resets it to
				// 0 for the other modes.
				stackFirst.Margin = new Thickness(0,15,0,0);
				if (!NoFindTransfer)
				{
					btCheckTransfer.IsVisible = true;
				}
			}
			else
			if (Mode == ResultMode.ToTransfer)
			{
				List<Flight> currToTransfer = Exres.NonDirectRes.FirstOrDefault((x) => x.Transfer == Change).To_airport_transfer;
				if (currToTransfer != null)
				{
					await SomeFunctions.AmplitudePOST("[{" + 
													"\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\"," + 
													"\"event_type\":\"Non direct show first\"," + 
													"\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + "," + 
													"\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"}," + 
													"\"event_properties\":{\"Variants\":" + currToTransfer.Count().ToString() + ",\"Variants_red\":" + currToTransfer.Count(x => x.Rating == RType.Red).ToString() + ",\"Variants_yellow\":" + currToTransfer.Count(x => x.Rating == RType.Yellow).ToString() + ",\"Variants_green\":" + currToTransfer.Count(x => x.Rating == RType.Green).ToString() + ",\"price from ms\":\"" + (btPrice.Text == "View commercial fares" ? "no" : "yes") + "\"}" + 
													"}]");
				}
			}
			else
			if (Mode == ResultMode.FromTransfer)
			{
				List<Flight> currFromTransfer = Exres.NonDirectRes.FirstOrDefault((x) => x.Transfer == Change).From_airport_transfer;
				if (currFromTransfer != null)
				{
					await SomeFunctions.AmplitudePOST("[{" + 
													"\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\"," + 
													"\"event_type\":\"Non direct show second\"," + 
													"\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + "," + 
													"\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"}," + 
													"\"event_properties\":{\"Variants\":" + currFromTransfer.Count().ToString() + ",\"Variants_red\":" + currFromTransfer.Count(x => x.Rating == RType.Red).ToString() + ",\"Variants_yellow\":" + currFromTransfer.Count(x => x.Rating == RType.Yellow).ToString() + ",\"Variants_green\":" + currFromTransfer.Count(x => x.Rating == RType.Green).ToString() + ",\"price from ms\":\"" + (btPrice.Text == "View commercial fares" ? "no" : "yes") + "\"}" + 
													"}]");
				}
			}
			else
			if (Mode == ResultMode.TransferResult)
			{
				string ACs = "";
				if (FirstFlight != null && SecondFlight != null)
				{
					// A JSON array of the operating carriers, first leg then second leg.
					ACs = "[\"" + FirstFlight.OperatingCarrier + "\",\"" + SecondFlight.OperatingCarrier + "\"]";
				}
				await SomeFunctions.AmplitudePOST("[{" + 
												"\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\"," + 
												"\"event_type\":\"Selected variant show\"," + 
												"\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + "," + 
												"\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"}," + 
												"\"event_properties\":{\"Selected ac\":" + ACs + "}" + 
												"}]");
			}
		}
		/// <summary>
		/// Builds one row and also drives date grouping through the refs. When the flight's
		/// formatted date differs from DTGroupName, a named previous group is appended to
		/// groupedList and group1 is replaced by a new group for that date. The caller adds the row
		/// afterwards. Example: flights on 5, 5 and 6 May start a group at the first flight, reuse
		/// it for the second, and close it at the third.
		/// </summary>
		private FlightXAML GetXAMLFromFlight(Flight fl,bool GrayGrid,bool GNVisible,ref string DTGroupName,ref GroupedFlightXAMLModel group1)
		{
			FlightXAML fxml = new FlightXAML();
			string sdt = fl.DepartureDateTime.ToString("dd MMMM, yyyy",App.cultureDate);
			if (DTGroupName != sdt)
			{
				DTGroupName = sdt;
				if (!string.IsNullOrEmpty(group1.GroupedDateName))
				{
					groupedList.Add(group1);
				}
				group1 = new GroupedFlightXAMLModel{GroupedDateName = DTGroupName};
			}
			// The extra top row height of 24 appears only for second-leg rows while a first flight
			// exists.
			fxml.HeightRow0 = (Mode == ResultMode.FromTransfer && FirstFlight != null ? 24 : 0);
			fxml.GroupNameVisible = GNVisible;
			if (Mode == ResultMode.FromTransfer || Mode == ResultMode.TransferResult)
			{
				DateTime firstArrivalDT = FirstFlight.ArrivalDateTime;
				// Layover in minutes from the first arrival. Example: arrival 10:00 and departure
				// 11:35 give 95, shown as "01h 35m".
				var minuts = Convert.ToInt32((fl.DepartureDateTime - firstArrivalDT).TotalMinutes);
				fxml.TransText = "Waiting time " + GetTimeAsHM2(minuts);
			}
			Color color = new Color();
			// Green and Yellow get their own colours. Every other rating, Red included, falls to
			// the last colour.
			if (fl.Rating == RType.Green)
			{
				color = Color.FromHex("#92C55A");
			}
			else
			if (fl.Rating == RType.Yellow)
			{
				color = Color.FromHex("#F9AA33");
			}
			else
			{
				color = Color.FromHex("#FF643B");
			}
			fxml.MarkColor = color;
			// Padding placed before "+1 day". It is shorter on screens under 500 wide.
			string Sp = "               ";
			if (App.ScreenWidth < 500) Sp = "           ";
			ImageSource isource = null;
			// App.ImageSourceList caches one ImageSource per resource key, so each carrier logo is
			// created once and then reused.
			string iskey = "PriraTia.logo._" + fl.MarketingCarrier + ".png";
			if (App.ImageSourceList.Exists(i => i.key == iskey))
			{
				isource = App.ImageSourceList.First(i => i.key == iskey).source;
			}
			else
			{
				isource = ImageSource.FromResource(iskey);
				App.ImageSourceList.Add(new ImageSourceStr{source = isource,key = iskey});
			}
			fxml.AircompanyLogo = isource;
			fxml.MarketingName = fl.MarketingName;
			fxml.MarketingCarrier = fl.MarketingCarrier;
			fxml.FlightNumber = fl.FlightNumber;
			fxml.Pax = sp.Pax;
			fxml.DepartureDateTime = fl.DepartureDateTime.ToString("HH:mm");
			fxml.DepartureDT = fl.DepartureDateTime;
			fxml.Origin = fl.Origin;
			fxml.OriginName = fl.Origin + (!string.IsNullOrEmpty(fl.DepartureTerminal) ? " ("+fl.DepartureTerminal+")" : "");
			// Adds " km" when a distance is present and falls back to a single space.
			fxml.OriginDistance = (fl.OriginDistance.HasValue ? fl.OriginDistance.ToString() + " km" : " ");
			fxml.Duration = SomeFunctions.GetTimeAsHM2(fl.Duration);
			// Compares only the day of the month. Example: leaving at 23:10 and arriving at 01:05
			// shows "+1 day".
			fxml.NextDay = (fl.DepartureDateTime.Day != fl.ArrivalDateTime.Day ? Sp + "+1 day" : " ");
			fxml.ArrivalDateTime = fl.ArrivalDateTime.ToString("HH:mm");
			fxml.Destination = fl.Destination;
			fxml.DestinationName = fl.Destination + (!string.IsNullOrEmpty(fl.ArrivalTerminal) ? " ("+fl.ArrivalTerminal+")" : "");
			fxml.DestinationDistance = (fl.DestinationDistance.HasValue ? fl.DestinationDistance.ToString() + " km" : " ");
			fxml.Seats = fl.AllPlaces;
			if (SomeFunctions.FlightInFavourites(fl))
			{
				fxml.FavSource = "favon15.png";
			}
			else
			{
				fxml.FavSource = "favoff15.png";
			}
			fxml.GridColor = Color.White;
			// A gray background is requested only for the FromTransfer header row.
			if (GrayGrid)
			{
				fxml.GridColor = Color.FromHex("F8F8F8");
			}
			return fxml;
		}
		/// <summary>
		/// Takes one of two branches, chosen by DTGroupName. A non-empty name gives one ungrouped
		/// row built from SecondFlight, and curList is ignored. An empty name builds grouped rows
		/// from curList.
		/// </summary>
		void InitItems(List<Flight> curList,string DTGroupName)
		{
			bool GroupNameVisible = true;
			if (DTGroupName != "")
			{
				MyListView.IsGroupingEnabled = false;
				GroupedFlightXAMLModel group = new GroupedFlightXAMLModel();
				string dtGroupName = "0";
				FlightXAML fxml = GetXAMLFromFlight(SecondFlight,false,false,ref dtGroupName,ref group);
				fxml.HeightRow0 = 0;
				ListSecondFlight = new List<FlightXAML>();
				ListSecondFlight.Add(fxml);
				MyListView.ItemsSource = ListSecondFlight;
			}
			else
			{
				// A fresh collection each call, so rows from an earlier build never carry over.
				groupedList = new ObservableCollection<GroupedFlightXAMLModel>();
				// The starting group has an empty name, so GetXAMLFromFlight discards it instead
				// of adding it when the first date begins.
				GroupedFlightXAMLModel group = new GroupedFlightXAMLModel{GroupedDateName = DTGroupName};

				if (curList != null && curList.Count > 0)
				{
					// Sorting keeps same-date flights next to each other. Grouping depends on
					// this, because a new group starts whenever the date changes.
					foreach (Flight f in curList.OrderBy(f => f.DepartureDateTime).ToList())
					{
						FlightXAML fxml = GetXAMLFromFlight(f,false,GroupNameVisible,ref DTGroupName,ref group);
						group.Add(fxml);
					}
				}
				// The last open group is added here, since GetXAMLFromFlight only closes a group
				// when a later date begins.
				groupedList.Add(group);
				// With a null or empty curList, only the unnamed starting group is left. Clearing
				// it gives Count 0, which SetLabels shows as no result.
				if (groupedList.Count == 1)
				{
					if (groupedList[0].GroupedDateName == "")
					{
						groupedList.Clear();
					}
				}
				MyListView.ItemsSource = groupedList;
			}
		}
		/// <summary>
		/// Splits minutes into padded hours and minutes without wrapping past a day. Example: 1505
		/// gives "25h 05m".
		/// </summary>
		string GetTimeAsHM2(int minutes)
		{
			int h = minutes / 60;
			int m = minutes - h * 60;
			return h.ToString().PadLeft(2, '0') + "h " + m.ToString().PadLeft(2, '0') + "m";
		}
		/// <summary>
		/// Appends a date label and a 1-unit gray separator to stackFirst. SecondMarg adds a
		/// 10-unit top margin to the label.
		/// </summary>
		void DrawGroupDateNew(string sdate,bool SecondMarg)
		{
		    Label labDate = new Label
		    {
		        HorizontalOptions = LayoutOptions.StartAndExpand,
		        VerticalOptions = LayoutOptions.CenterAndExpand,
		        Text = sdate,
				TextColor = Color.Black,
				Margin = new Thickness(10,(SecondMarg ? 10 : 0),0,10),
				FontSize = Device.GetNamedSize(NamedSize.Medium,typeof(Label))
		    };
		    stackFirst.Children.Add(labDate);
 			var boxview = new BoxView
			              {
			                  BackgroundColor = Color.FromHex("#EDEDED"),
			                  HeightRequest = 1,
			                  HorizontalOptions = LayoutOptions.Fill,
			                  Margin = new Thickness(0, 0, 0, 0)
			              };
			stackFirst.Children.Add(boxview);
		}
		void ShowTransferForResult()
		{
			// Needs both legs to be non-null. The layover is the second departure minus the first
			// arrival, in whole minutes.
			var minuts = Convert.ToInt32((SecondFlight.DepartureDateTime - FirstFlight.ArrivalDateTime).TotalMinutes);
			labTrans.Text = "Waiting time in " + FirstFlight.ArrivalName + " (" + FirstFlight.Destination + ") " + GetTimeAsHM2(minuts);
			stackTrans.IsVisible = true;
		}
		/// <summary>
		/// Awaits the analytics post before popping to the root, so navigation waits for the post
		/// to finish.
		/// </summary>
		async void Action_Clicked(object sender,EventArgs e)
		{
			await SomeFunctions.AmplitudePOST("[{" + 
											"\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\"," + 
											"\"event_type\":\"New search button\"," + 
											"\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + "," + 
											"\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"}" + 
											"}]");
			await App.Nav.PopToRootAsync();
		}
		void CheckTransfer_Clicked(object sender,EventArgs e)
		{
			// Expects this page inside a NavigationPage inside a TabbedPage. Any other hierarchy
			// makes these casts throw InvalidCastException.
			TabbedPage tbpage = (TabbedPage)((NavigationPage)this.Parent).Parent;
			// Switches to the second tab and sets ClickTransfer on the TransfersPage shown there.
			Page clPage = tbpage.Children[1];
			tbpage.CurrentPage = clPage;
			TransfersPage tfrPage = (TransfersPage)((NavigationPage)clPage).CurrentPage;
			tfrPage.ClickTransfer = true;
		}
	    public void HideTransferButton()
	    {
	        // OnAppearing can show the button again in Direct mode while NoFindTransfer is false.
	        btCheckTransfer.IsVisible = false;
	    }
		/// <summary>
		/// Resets the selection to null each time it changes, so no row stays selected.
		/// </summary>
		void DeselectItem(object sender, SelectedItemChangedEventArgs e)
		{
			((ListView)sender).SelectedItem = null;
		}
		/// <summary>
		/// Maps the tapped row back to its Flight through GetFlightFromXAMLList on the current
		/// mode's list. It then sets the shared dfPage for that mode and pushes it.
		/// </summary>
		async void Handle_ItemTapped(object sender,Xamarin.Forms.ItemTappedEventArgs e)
	    {
            if (e.Item == null) return;
            FlightXAML fxml = e.Item as FlightXAML;
            if (fxml != null)
            {
				// Direct and TransferResult pass one flight as FirstFlight with SecondFlight null.
				// Only the two transfer-leg modes also pass Change.
				if (Mode == ResultMode.Direct)
				{
					Flight currFlight = SomeFunctions.GetFlightFromXAMLList(Exres.DirectRes,fxml);
					if (currFlight != null)
					{
						dfPage.FirstFlight = currFlight;
						dfPage.SecondFlight = null;
						dfPage.sp = sp;
						dfPage.Mode = ResultMode.Direct;
						dfPage.isModal = false;
						await App.Nav.PushAsync(dfPage);
					}
				}
				else
				{
					if (Mode == ResultMode.ToTransfer)
					{
						NonDirectResult currToTransfer = Exres.NonDirectRes.FirstOrDefault((x) => x.Transfer == Change);
						if (currToTransfer != null)
						{
							Flight currFlight = SomeFunctions.GetFlightFromXAMLList(currToTransfer.To_airport_transfer,fxml);
							if (currFlight != null)
							{
								dfPage.FirstFlight = currFlight;
								dfPage.SecondFlight = null;
								dfPage.sp = sp;
								dfPage.Mode = ResultMode.ToTransfer;
								dfPage.Change = Change;
								dfPage.Exres = Exres;
								dfPage.isModal = false;
								await App.Nav.PushAsync(dfPage);
							}
						}
					}
					else
					if (Mode == ResultMode.FromTransfer)
					{
						NonDirectResult currFromTransfer = Exres.NonDirectRes.FirstOrDefault((x) => x.Transfer == Change);
						if (currFromTransfer != null)
						{
							Flight currFlight = SomeFunctions.GetFlightFromXAMLList(currFromTransfer.From_airport_transfer,fxml);
							if (currFlight != null)
							{
								// For the second leg, the details page gets both legs. The already
								// chosen first flight goes in FirstFlight.
								dfPage.FirstFlight = FirstFlight;
								dfPage.SecondFlight = currFlight;
								dfPage.sp = sp;
								dfPage.Mode = ResultMode.FromTransfer;
								dfPage.Change = Change;
								dfPage.takeFirstFlight = false;
								dfPage.isModal = false;
								await App.Nav.PushAsync(dfPage);
							}
						}
			
					}
					else
					{
						// In TransferResult the only row is the second leg, so SecondFlight itself
						// is opened as the details page's FirstFlight.
						Flight currFlight = SecondFlight;
						if (currFlight != null)
						{
							dfPage.FirstFlight = currFlight;
							dfPage.SecondFlight = null;
							dfPage.sp = sp;
							dfPage.Mode = ResultMode.TransferResult;
							dfPage.isModal = false;
							await App.Nav.PushAsync(dfPage);
						}
					}
				}
            }
            ((ListView)sender).SelectedItem = null;
	    }
	}
}
