/*
 * Sets up the map page. The constructor restores scale radius, map type and distance unit from
 * text files in the app data folder and builds hidden overlays. It then counts saved-pin slots and
 * reads twenty path XP scores to colour and unlock the path tiles, calls FunGPS, starts data
 * loading and defines the pin and detail commands. Saved-pin buttons share one slot index,
 * flagSeletedMyPin, which is set just before the common show or delete method runs. LoadData
 * fetches one record through the Firestore service, adds it to BrandList and tallies it into
 * gridmap cells, while other handlers open the picture, an email or a map search.
 */
using Google.Cloud.Firestore;
using LocoMark.Models;
using LocoMark.Services;
using System.Collections.ObjectModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls.Maps;
using Location = Microsoft.Maui.Devices.Sensors.Location;
using Grid = Microsoft.Maui.Controls.Grid;
using FFImageLoading.Maui;
using Microsoft.Maui.Maps;
using Microsoft.Maui.Graphics;

namespace LocoMark;

public partial class MainPage : ContentPage
{
	#region Fields
	//Project
	private Border[] borderPath = new Border[21];
	/// <summary>
	/// Per-path arrays hold 21 slots because the loops below use indices 1 to 20. Slot 0 stays
	/// empty, matching the empty first entry of txtShape.
	/// </summary>
	private Grid[] GridPath = new Grid[21];
	private Grid[] GridPathGauge = new Grid[21];
	private Label[] lblShapeSelected = new Label[21];
	private Image[] imgShape = new Image[21];
	private Border[] borderXP1 = new Border[21];
	private Border[] borderXP2 = new Border[21];
	private HorizontalStackLayout[] HoriXP = new HorizontalStackLayout[21];
	private Label[] lblXP1 = new Label[21];
	private Label[] lblXP2 = new Label[21];
	private TapGestureRecognizer[] TapShape = new TapGestureRecognizer[21];
	private string[] fileXP = new string[21];
	/// <summary>
	/// XP threshold for unlocking tiles 7 to 20. It starts at 15 and grows by 15 per tile, so tile
	/// 7 needs 15, tile 8 needs 30 and tile 20 needs 210.
	/// </summary>
	private double unlocker = 15;
	private Image[] imglockLevel = new Image[21];
	private Grid[] lockLevel = new Grid[21];
	private VerticalStackLayout[] vlockLevel = new VerticalStackLayout[21];
	private Label[] lblRequiredXP = new Label[21];
	string[] txtShape = {"", "Line", "Antenna", "Triangle", "Square", "Pentagon", "Hexagon", "Heptagon", "Octagon", "Circle", "Tripod", "Cross", "Fly", "Ant", "Beetle", "Spider", "Clock", "Trio", "Spike", "Star", "Thorn"};
	/// <summary>
	/// Coordinates of the current layout's points, written by the Pattern methods with the arms
	/// first and the centre after them.
	/// </summary>
	double[] lat = new double[25];
	double[] longi = new double[25];
	double distancePathSelected = 20;
	double mindistancePathSelected = 20;
	private ImageButton[] ibtnPoint = new ImageButton [25];
	private ImageButton[] LinePoint = new ImageButton[25];
	private int SelectedPattern = 1;
	private int flagEven = 1;

	//Searched
	private bool canConvertDistance = true;
	private bool canConvertRotation = true;

	//My List
	private Grid[] GridMyList = new Grid[6];
	private VerticalStackLayout[] vMyList = new VerticalStackLayout[6];
	private Label[] lblMyList = new Label[6];
	private Label[] LaMyList = new Label[6];
	private Label[] LoMyList = new Label[6];
	private HorizontalStackLayout[] HoriLaLoMyList = new HorizontalStackLayout[6];
	private HorizontalStackLayout[] HoriBtnsMyList = new HorizontalStackLayout[6];
	private ImageButton[] ibtnMapMyList = new ImageButton[6];
	private ImageButton[] ibtnDeleteMyList = new ImageButton[6];

	//Pins
	private Grid[] PinGrid= new Grid[1000000];
	/// <summary>
	/// Pin arrays are indexed by record Id, as btnDetails[item.Id] shows, so an Id must lie between
	/// 0 and 999,999.
	/// </summary>
	private Border[] brdPin = new Border[1000000];
	private CachedImage[] imgPin = new CachedImage[1000000];
	private Image[] imgPin2 = new Image[1000000];
	private ImageButton[] ibtnPin = new ImageButton[1000000];
	private Button[] btnDetails = new Button[1000000];
	private double mapRadius = 50;
	private bool found = true;

	//MyPin
	private int flagSeletedMyPin = 1;
	private string selectedScale = "";
	private string fileScale = "";
	private string fileMaptype = "";
	private string fileDistType = "";
	/// <summary>
	/// Saved-pin file paths per slot; only slots 1 to 5 are set, matching the five pin buttons and
	/// delete handlers.
	/// </summary>
	private string[] fileMyPin = new string[6];
	private string[] fileMyPinLa = new string[6];
	private string[] fileMyPinLo = new string[6];
	private double[] myPinLa = new double[6];
	private double[] myPinLo = new double[6];
	private string[] MyPinName = new string[6];
	private string fileMyPinCount = "";
	private double[] doubleXP = new double[21];
	private string mapType = "Street";
	private string distType = "km";
	private string distTypeSmall = "m";
	private string imageurl ="";
	/// <summary>
	/// Id of the pin shown before the current one, which ViewPinCommand uses to hide that pin's
	/// details button.
	/// </summary>
	private int previousId = -1;

	private ImageButton[] ibtnMyPin = new ImageButton[6]; 
	private int flagMyPin = 1;
	/// <summary>
	/// Number of free saved-pin slots: 5 minus the number of MyPin files found at start-up.
	/// </summary>
	private int flagRemain = 5;

	private int greenAnim = 175;
	private int blueAnim = 255;

	/// <summary>
	/// Default scale radius, replaced by the value saved in ScaleRadius.txt when that file parses.
	/// </summary>
	private double radiusCalc = 3600;

	private string newPinName = "";

	private bool exit = true;

	private int zoomValue = 1;

	#endregion
	public MainPage(FirestoreService firestoreService, LocationServices locatonServices)
	{
		// InitializeComponent creates the XAML-named elements such as map and MainGrid, so it must
		// run before anything below touches them.
		InitializeComponent();
		BindingContext = this;

		// The catch is empty, so an exception at any step silently ends the rest of the setup and
		// leaves the page as built up to that point.
		try
		{
			_firestoreService = firestoreService;
			_locatonServices = locatonServices;

			#region Scale
			fileScale = Path.Combine(FileSystem.AppDataDirectory, "ScaleRadius.txt");
			// The saved text is parsed as a double and then cut to an int, so 2500.7 gives 2500. A
			// file that exists but does not parse matches neither branch, and radiusCalc keeps its
			// initial 3600.
			if (File.Exists(fileScale) && double.TryParse(File.ReadAllText(fileScale), out double savedScale))
			{
				radiusCalc = (int)savedScale;
			}
			else if (!File.Exists(fileScale))
			{
				radiusCalc = 3600;
			}
			#endregion

			#region Map Type
			fileMaptype = Path.Combine(FileSystem.AppDataDirectory, "MapType.txt");
			if (File.Exists(fileMaptype))
			{
				mapType = File.ReadAllText(fileMaptype);
			}
			// The text must match exactly; any other value leaves the map type set in XAML.
			if(mapType == "Street")
			{
				map.MapType = MapType.Street;
			}
			if (mapType == "Satellite")
			{
				map.MapType = MapType.Satellite;
			}
			if (mapType == "Hybrid")
			{
				map.MapType = MapType.Hybrid;
			}
			#endregion

			#region Dist Type
			fileDistType = Path.Combine(FileSystem.AppDataDirectory, "DistType.txt");
			if (File.Exists(fileDistType))
			{
				distType = File.ReadAllText(fileDistType);
			}
			// For miles, the multipliers convert kilometres to miles and metres to yards. Any text
			// other than km or mi leaves the unit fields as they were initialised.
			if (distType == "km")
			{
				distTypeSmall = "m";
				distTypeMultiplier = 1;
				distTypeSmallMultiplier = 1;
			}
			else if (distType == "mi")
			{
				distTypeSmall = "yd";
				distTypeMultiplier = 0.621371;
				distTypeSmallMultiplier = 1.093613;
			}
			#endregion

			BrandList = new ObservableCollection<Brands>();

			// Overlays start shrunk to 0.01 and shifted 5000 units off screen, so they stay out of
			// sight until those values change.
			imgRadar = new Image
			{
				Source = "radar_spiral",
				Aspect = Aspect.AspectFit,
				Opacity = 0.75,
				Scale = 2.5,
			};

			ibtnUser = new ImageButton {
				MaximumHeightRequest = 15,
				MaximumWidthRequest = 15,
				Opacity = 1,
				Aspect = Aspect.Center,
				BackgroundColor = Color.FromArgb("#1f5f8f"),
				CornerRadius = 10,
				BorderWidth = 1,
				BorderColor = Color.FromArgb("#afffffff")
			};

			GridAddPin = new Grid
			{
				TranslationX = 5000,
				Scale = 0.01,
			};

			GridDetails = new Border
			{
				StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle
				{
					CornerRadius = new CornerRadius(30)
				},
				StrokeThickness = 0,
				Margin = 40,
				BackgroundColor = Color.FromArgb("#cf1f2f3f"),
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.Fill,
				Content = scrlDetails,
				TranslationX = 5000,
				Scale = 0.01,
				IsEnabled = false
			};

			brdMyList = new Border
			{
				MinimumHeightRequest = 50,
				StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle
				{
					CornerRadius = new CornerRadius(30, 30, 0, 0)
				},
				StrokeThickness = 0,
				BackgroundColor = Color.FromArgb("#cf1f2f3f"),
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.Fill,
				TranslationY = 5000,
				Scale = 0.01,
			};

			// Among the children added here, later ones draw above earlier ones: the detail image
			// sits lowest, the details panel, radar and user button sit above it, and GridAddPin
			// is on top.
			imgPicDetails = new Grid();
			MainGrid.Children.Add(imgPicDetails);

			//Add Grid
			MainGrid.Children.Add(GridDetails);
			MyPinList();


			MainGrid.Children.Add(imgRadar);
			MainGrid.Children.Add(ibtnUser);
			// The XP loops below dereference entries of borderPath, imgShape, lblXP1 and
			// lockLevel, which start out null, so those controls have to exist by then.
			LoadControls();

			PathingFunc();

			MainGrid.Children.Add(GridAddPin);

			// The list panel is collapsed vertically, moved off screen and disabled. ScaleYTo is
			// not awaited, so the other two settings take effect at once.
			brdMyList.ScaleYTo(0.01, 50);
			brdMyList.TranslationY = 5000;
			brdMyList.IsEnabled = false;

			#region For MyPin Count
			fileMyPinCount = Path.Combine(FileSystem.AppDataDirectory, "MyPinCount.txt");
			// If the count file exists but fails to parse, the else branch runs; it resets
			// MyPinCount to 0 only when the count is not already positive.
			if (File.Exists(fileMyPinCount) && double.TryParse(File.ReadAllText(fileMyPinCount), out double savedCount))
			{
				MyPinCount = (int)savedCount;
			}
			else if(!File.Exists(fileMyPinCount) || MyPinCount <=0)
			{
				MyPinCount = 0;
			}

			for (int i = 1; i < 6; i++)
			{
				fileMyPin[i] = Path.Combine(FileSystem.AppDataDirectory, $"MyPin{i}.txt");
				fileMyPinLa[i] = Path.Combine(FileSystem.AppDataDirectory, $"MyPinLa{i}.txt");
				fileMyPinLo[i] = Path.Combine(FileSystem.AppDataDirectory, $"MyPinLo{i}.txt");
			}

			flagRemain = 5;
			// Each existing MyPin file takes one slot. For example, files for slots 1 and 3 leave
			// flagRemain at 3, and the label then shows 3 x.
			for (int i = 1; i < 6; i++)
			{
				if (File.Exists(fileMyPin[i]))
				{
					flagRemain--;
				}
			}

			lblMyPinLeft.Text = $"{flagRemain} x ";
			#endregion

			for(int i = 1; i < 21; i++)
			{
				fileXP[i] = Path.Combine(FileSystem.AppDataDirectory, $"ScoreXP{i}.txt");
			}
			allScore = 0;
			unlocker = 15;
			for (int i = 1; i < 21; i++)
			{
				// Every tile is made square from tile 1's width, with the shape image 50 units
				// smaller in both dimensions.
				borderPath[i].HeightRequest = borderPath[1].Width;
				imgShape[i].HeightRequest = borderPath[1].Width - 50;
				imgShape[i].WidthRequest = borderPath[1].Width - 50;

				#region For Path Score
				if (File.Exists(fileXP[i]) && double.TryParse(File.ReadAllText(fileXP[i]), out _))
				{
					lblXP1[i].Text = File.ReadAllText(fileXP[i]);
					// The stroke's red argument falls and its green argument rises linearly with
					// the score, scaled by 2.55. A score of 40 gives red 153 and green 102, and a
					// score of 100 gives 0 and 255; alpha is 127.
					borderPath[i].Stroke = Color.FromRgba((100 - double.Parse(File.ReadAllText(fileXP[i]))) * 0.01 * 255,
						double.Parse(File.ReadAllText(fileXP[i])) * 0.01 * 255, 0, 127);
					// allScore sums the saved scores of every tile whose file parses; missing or
					// unparsable files add nothing.
					allScore += double.Parse(File.ReadAllText(fileXP[i]));
				}
				#endregion
			}
			// The lock on each tile from 7 to 20 fades out once allScore reaches that tile's
			// threshold. With allScore 50, tiles 7, 8 and 9 (15, 30 and 45) open and tile 10 (60)
			// stays locked. The label is written for every tile either way.
			for (int i = 7; i < 21; i++)
			{
				if(allScore >= unlocker)
				{
					lockLevel[i].Opacity = 0;
				}
				
				lblRequiredXP[i].Text = $"Get {unlocker}xp";
				unlocker += 15;
			}
			lblDistTreasure.Text = "--";
			lblDistMyPin.Text = "--";
			FunGPS();

			LoadMyPins();
			// LoadMyPins and LoadData return Tasks that are not awaited, so the constructor
			// finishes before loading does, and their failures do not reach this catch.
			LoadData();

			// Selecting a pin records the old and new Id and the target coordinates, moves the
			// visible details button from the previous pin to this one, pops the distance panel
			// in, closes the details panel and sets pinLimiter.
			ViewPinCommand = new Command<Brands>(async (item) =>
			{
				lblDistance.Text = "--";
				lblUnitIndicator.Text = distType;
				previousId = selectedId;
				selectedId = item.Id;
				latDist = item.Latitude;
				longDist = item.Longitude;

				btnDetails[previousId].IsEnabled = false;
				btnDetails[previousId].Scale = 0.01;

				btnDetails[item.Id].Text = item.Name;
				btnDetails[item.Id].IsEnabled = true;

				lblName.Text = item.Name;
				lblSelectedPath.Text = item.Name;


				btnDetails[item.Id].Scale = 0.01;
				await btnDetails[item.Id].ScaleTo(1, 100);

				borderDist.Scale = 0;
				await borderDist.ScaleTo(1, 250);

				await GridDetails.ScaleTo(0.01, 100);
				GridDetails.TranslationX = 5000;
				GridDetails.IsEnabled = false;

				// pinLimiter is 24 when the target lies north of the user, and −72 when it lies
				// south or on the same latitude.
				if (latDist - location.Latitude < 0)
				{
					pinLimiter = -72;
				}
				else if (latDist - location.Latitude > 0)
				{
					pinLimiter = 24;
				}
				else
				{
					pinLimiter = -72;
				}

			});
			// Opening details copies every field of the record into the labels, keeps PictureUrl
			// in imageurl for ibtnPicDetail_Clicked and hides this pin's details button.
			ViewDetailCommand = new Command<Brands>(async (item) =>
			{
				flagPage = 1;

				btnDetails[item.Id].Scale = 0.01;
				btnDetails[item.Id].IsEnabled = false;

				lblName.Text = item.Name;
				lblCategory.Text = item.Category;
				lblDescription.Text = item.Description;
				lblCity.Text = item.City;
				lblProvince.Text = item.Province; ;
				lbltel.Text = item.Tel;
				lblEmail.Text = item.Email;
				lblItem1.Text = item.Item1;
				lblItem2.Text = item.Item2;
				lblItem3.Text = item.Item3;
				ibtnPicDetails2.Source = item.PictureUrl;
				imageurl = item.PictureUrl;
				OnExpandDetails();
			});


		}
		catch { }

	}

	#region Image Pring
	/// <summary>
	/// Opens the picture URL kept by ViewDetailCommand; any failure is swallowed.
	/// </summary>
	async void ibtnPicDetail_Clicked(System.Object sender, System.EventArgs e)
	{
		try
		{
			await Launcher.OpenAsync(imageurl);
		}
		catch { }
	}
	#endregion

	#region Behind Image
	/// <summary>
	/// ScaleTo is not awaited, so the image moves off screen at once while the shrink animation is
	/// still starting.
	/// </summary>
	void IbtnBehindPicDetails_Clicked(System.Object sender, System.EventArgs e)
	{
		try
		{
			flagPage = 1;
			imgPicDetails.ScaleTo(0.01, 50);
			imgPicDetails.TranslationX = 5000;
		}
		catch { }
	}
	#endregion

	#region Delete My Pin Events
	/// <summary>
	/// Each delete handler stores its slot number, from 1 to 5, in the shared flagSeletedMyPin
	/// before the common delete runs.
	/// </summary>
	void DeleteMyPin1_Clicked(System.Object sender, System.EventArgs e)
	{
		flagSeletedMyPin = 1;
		DeleteMyPin();
	}

	void DeleteMyPin2_Clicked(System.Object sender, System.EventArgs e)
	{
		flagSeletedMyPin = 2;
		DeleteMyPin();
	}

	void DeleteMyPin3_Clicked(System.Object sender, System.EventArgs e)
	{
		flagSeletedMyPin = 3;
		DeleteMyPin();
	}

	void DeleteMyPin4_Clicked(System.Object sender, System.EventArgs e)
	{
		flagSeletedMyPin = 4;
		DeleteMyPin();
	}

	void DeleteMyPin5_Clicked(System.Object sender, System.EventArgs e)
	{
		flagSeletedMyPin = 5;
		DeleteMyPin();
	}
	#endregion

	#region Delete My Pin 
	/// <summary>
	/// After confirmation, deletes the slot's name, latitude and longitude files, lowers and saves
	/// MyPinCount, then hides the distance panel and the list. File.Delete does not throw for a
	/// missing file, so confirming on an empty slot still lowers the count.
	/// </summary>
	public async void DeleteMyPin()
	{
		try
		{
			bool answer = await DisplayAlert("Delete Pin", "Are you sure?", "Yes", "No");
			if (answer) // if need
			{
				File.Delete(fileMyPin[flagSeletedMyPin]);
				File.Delete(fileMyPinLa[flagSeletedMyPin]);
				File.Delete(fileMyPinLo[flagSeletedMyPin]);
				MyPinCount--;
				File.WriteAllText(fileMyPinCount, MyPinCount.ToString());
				await DisplayAlert("", "Pin Deleted Successfully", "Okay");

				lblDistMyPin.Text = "--";
				lblMyPin.Text = "";
				await borderDistMyPin.ScaleTo(0.01, 50);
				borderDistMyPin.IsEnabled = false;

				flagMyList = 0;
				await brdMyList.ScaleYTo(0.01, 50);
				brdMyList.TranslationY = 5000;
				brdMyList.IsEnabled = false;
			}
		}
		catch { }
	}
	#endregion

	#region Dispose MyPin Dist
	public async void DisposeDist(object sender, EventArgs args)
	{
	}
	#endregion

	#region Load MyPin List
	public async Task LoadMyPins()
	{
		
	}
	#endregion

	#region My Pin Delete Method
	/// <summary>
	/// Runs the same steps as the parameterless DeleteMyPin but with an event-handler signature,
	/// and acts on whatever slot flagSeletedMyPin last held.
	/// </summary>
	public async void DeleteMyPin(object sender, EventArgs e)
	{
		try
		{
			bool answer = await DisplayAlert("Delete Pin", "Are you sure?", "Yes", "No");
			if (answer) // if need
			{
				File.Delete(fileMyPin[flagSeletedMyPin]);
				File.Delete(fileMyPinLa[flagSeletedMyPin]);
				File.Delete(fileMyPinLo[flagSeletedMyPin]);
				MyPinCount--;
				File.WriteAllText(fileMyPinCount, MyPinCount.ToString());
				await DisplayAlert("", "Pin Deleted Successfully", "Okay");

				lblDistMyPin.Text = "--";
				lblMyPin.Text = "";
				await borderDistMyPin.ScaleTo(0.01, 50);
				borderDistMyPin.IsEnabled = false;

				flagMyList = 0;
				await brdMyList.ScaleYTo(0.01, 50);
				brdMyList.TranslationY = 5000;
				brdMyList.IsEnabled = false;
			}
		}
		catch { }
	}
	#endregion

	#region Select MyPin
	/// <summary>
	/// Shows the chosen slot's coordinates and name, then sets pinLimiter. Both non-equal branches
	/// compute the same value, which depends on latDist, the selected record's latitude, not on the
	/// saved pin. The value is 24 + 48 = 72 when latDist is north of the user and −72 + 48 = −24
	/// otherwise. A saved pin on exactly the user's latitude gives 0.
	/// </summary>
	public async void ShowMyPinDist()
	{
		try
		{
			LaMyPin.Text = $"{myPinLa[flagSeletedMyPin]}";
			LoMyPin.Text = $"{myPinLo[flagSeletedMyPin]}";
			lblMyPin.Text = "--";
			lblMyPin.Text = MyPinName[flagSeletedMyPin];
			etryPinName.Text = MyPinName[flagSeletedMyPin];
			lblDistMyPin.Text = "--";

			if (myPinLa[flagSeletedMyPin] - location.Latitude < 0)
			{
				pinLimiter = (latDist - location.Latitude > 0 ? 24 : -72) + 48;
			}
			else if (myPinLa[flagSeletedMyPin] - location.Latitude > 0)
			{
				pinLimiter = (latDist - location.Latitude > 0 ? 24 : -72) + 48;
			}
			else
			{
				pinLimiter = 0;
			}

			borderDistMyPin.Scale = 0;
			// When flagMyPinOverlap is 0, the panel is enlarged and any shown record name and
			// distance are cleared, with found set back to true.
			if (flagMyPinOverlap == 0)
			{
				borderDistMyPin.HeightRequest = 130;
				lblMyPin.WidthRequest = 350;

				if (lblName.Text != "")
				{
					found = true;
					lblName.Text = "";
					lblDistance.Text = "--";
				}
			}
			flagMyPin = 0;
			await borderDistMyPin.ScaleTo(1, 250);
			borderDistMyPin.IsEnabled = true;
		}
		catch { }
	}
	#endregion

	#region Select MyPin
	/// <summary>
	/// Each pin button selects its slot and enables the map and delete buttons before the shared
	/// display method runs.
	/// </summary>
	void ibtnMyPin1_Clicked(System.Object sender, System.EventArgs e)
	{
		flagSeletedMyPin = 1;
        ibtnMapMyPin.IsEnabled = true;
        ibtnDeleteMyPin.IsEnabled = true;
        ShowMyPinDist();
	}

	void ibtnMyPin2_Clicked(System.Object sender, System.EventArgs e)
	{
		flagSeletedMyPin = 2;
        ibtnMapMyPin.IsEnabled = true;
        ibtnDeleteMyPin.IsEnabled = true;
        ShowMyPinDist();
	}

	void ibtnMyPin3_Clicked(System.Object sender, System.EventArgs e)
	{
		flagSeletedMyPin = 3;
        ibtnMapMyPin.IsEnabled = true;
        ibtnDeleteMyPin.IsEnabled = true;
        ShowMyPinDist();
	}

	void ibtnMyPin4_Clicked(System.Object sender, System.EventArgs e)
	{
		flagSeletedMyPin = 4;
        ibtnMapMyPin.IsEnabled = true;
        ibtnDeleteMyPin.IsEnabled = true;
        ShowMyPinDist();
	}

	void ibtnMyPin5_Clicked(System.Object sender, System.EventArgs e)
	{
		flagSeletedMyPin = 5;
        ibtnMapMyPin.IsEnabled = true;
        ibtnDeleteMyPin.IsEnabled = true;
        ShowMyPinDist();
	}

    #endregion

    #region Load Data
    /// <summary>
    /// Fetches the record for id and adds it to BrandList with RadiusAround taken from the slider,
    /// then calls LoadMarker. After that it tests every record in BrandList against the screen
    /// position and against a 14-by-24 cell scan.
    /// </summary>
    public async Task LoadData()
	{
		try
		{
			if (_firestoreService != null)
			{
				var brand = await _firestoreService.Get(id);
				BrandList.Add(new Brands
				{
					Name = brand.Name,
					Category = brand.Category,
					Latitude = brand.Latitude,
					Longitude = brand.Longitude,
					Description = brand.Description,
					City = brand.City,
					Province = brand.Province,
					Tel = brand.Tel,
					Email = brand.Email,
					Item1 = brand.Item1,
					Item2 = brand.Item2,
					Item3 = brand.Item3,
					Id = id,
					RadiusAround = SliderRadius.Value,
					Path = brand.Path,
                    PictureUrl = brand.PictureUrl,
				});
				LoadMarker();
                // The first test measures from (title + 3·point[0] − 15, 300 − 3·point[1] − 15) to
                // the record's offset from the user, with degree differences multiplied by 10000,
                // so 0.0001 degrees is one unit. The empty branch leaves records further than 15
                // units alone, and nearer ones get RadiusAround 10.
                foreach (var fsdata in BrandList)
				{
					//for distance computer
					if ((15 - Math.Sqrt(Math.Pow(title + (point[0] * 3) - 15 - (fsdata.Longitude - location.Longitude) * 10000, 2) +
								   Math.Pow(300 - (point[1] * 3) - 15 - (fsdata.Latitude - location.Latitude) * 10000, 2))) < 0)
					{ }
					else
					{
						fsdata.RadiusAround = 10;
					}

					//split the coordinates (distance)
					for (int i = 0; i <= 13; i++) //column
					{
						// Each of the 14 rows and 24 columns shifts the record by j·mapRadius/500
						// degrees east and i·mapRadius/500 degrees south before the distance test;
						// with mapRadius 50, one step is 0.1 degrees, or 1000 units.
						for (int j = 0; j <= 23; j++) //row
						{

							// The test passes when (15 − distance)·scale ≤ 10; for example, with
							// scale 1 it passes whenever the distance is at least 5.
							if ((15 - Math.Sqrt(Math.Pow(title + (point[0] * 3) - 15 - (fsdata.Longitude - location.Longitude + j * (mapRadius / 500)) * 10000, 2) +
									   Math.Pow(300 - (point[1] * 3) - 15 - (fsdata.Latitude - location.Latitude - i * (mapRadius / 500)) * 10000, 2))) * scale <= 10)
							{
								fsdata.RadiusAround = 10;

								// Cell indices are j + 1 and i − 1, clamped to 1..23 and 1..13, so
								// index 0 is never counted and edge cells gather several hits.
								// Rows i = 0, 1 and 2 all land in y2 = 1, and columns j = 22 and
								// 23 both land in x2 = 23.
								x2 = j + 1;
								y2 = i - 1;

								if (x2 >= 24)
								{
									x2 = 23;
								}
								else if (x2 <= 0)
								{
									x2 = 1;
								}

								if (y2 >= 14)
								{
									y2 = 13;
								}
								else if (y2 <= 0)
								{
									y2 = 1;
								}

								// gridmap counts matches per cell across all records and calls;
								// nothing here resets it, so repeated loads keep adding to it.
								gridmap[x2][y2]++;

							}
						}
					}
				}
			}
		}
		catch
		{
			// The error appears only when BrandList is still empty; a failure after a record was
			// added passes without any message.
			if (BrandList.Count == 0) await DisplayAlert("Error", "Could not load data", "Okay");
		}
	}
	#endregion

	#region Load Email
	private async void IbtnEmail_Clicked(System.Object sender, System.EventArgs e)
	{
		try
		{
			// Builds a mailto link from the shown email text; failures are ignored.
			await Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(new Uri("mailto:" + lblEmail.Text));
		}
		catch { }
	}
	#endregion

	#region View Google Map
	private async void IbtnMap_Clicked(object sender, EventArgs e)
	{
		try
		{
			// Opens a Google Maps search for the selected record's latDist and longDist.
			await Launcher.OpenAsync($"https://www.google.com/maps/search/?api=1&query={latDist},{longDist}");
		}
		catch { }
	}
	#endregion

	#region View Google
	private async void IbtnMapMyPin_Clicked(object sender, EventArgs e)
	{
		try
		{
			// Opens the same search for the saved pin in slot flagSeletedMyPin.
			await Launcher.OpenAsync($"https://www.google.com/maps/search/?api=1&query={myPinLa[flagSeletedMyPin]},{myPinLo[flagSeletedMyPin]}");
		}
		catch { }
	}
	#endregion
}
