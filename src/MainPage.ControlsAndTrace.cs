/*
 * Builds the main page's controls in code and runs the path trace. LoadControls, MyPinList,
 * LoadMarker and PathingFunc create the radar's my-pin buttons, the my-landmarks list, a marker
 * and name button for each brand not yet marked, and the twenty pattern tiles. Most arrays are
 * filled from slot 1, leaving slot 0 unused, while brand markers are indexed by brand Id.
 * StartPattern places the selected pattern's points through PatternSelected, and the distance and
 * rotation entries re-place them. StartPath polls every 250 ms, moving the points on the radar
 * and, once flagPathStart is 2, counting reached points until PathTraced scores the trace and
 * unlocks tiles.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using FFImageLoading.Maui;
using LocoMark.Models;
using Location = Microsoft.Maui.Devices.Sensors.Location;

namespace LocoMark;

public partial class MainPage : ContentPage
{
	#region Fields
	//Built in code
	private Image imgRadar;
	private ImageButton ibtnUser;
	private Grid GridAddPin;
	private Border GridDetails;
	private Border brdMyList;
	private Grid imgPicDetails;
	private Label lblMenu;
	private Button btnMyListMenu, btnAddPinMenu, btnDisplayMenu, btnShareMenu, btnRateMenu, btnAboutMenu;
	private Grid GridMenu;
	private VerticalStackLayout vMenu;
	private Border brdMenu;
	private ObservableCollection<Brands> BrandList;
	public ICommand ViewPinCommand { get; set; }
	public ICommand ViewDetailCommand { get; set; }

	//Brands
	private int id;
	private double title, scale;
	private double[] point = new double[2];
	private int x2, y2;
	/// <summary>
	/// 24 rows of 14 ints, all zero at start.
	/// </summary>
	private int[][] gridmap = Enumerable.Range(0, 24).Select(x => new int[14]).ToArray();

	//Trace button shuffle (arrays sized for the largest pattern)
	private Color findMeBorderColor = Color.FromArgb("#00afff");
	/// <summary>
	/// Index 0 is the logo image and 1 to 6 are the first six shape images.
	/// </summary>
	private string[] imgUrl = { "logoresized", "shape1", "shape2", "shape3", "shape4", "shape5", "shape6" };
	/// <summary>
	/// The first seven entries are 0 to 6, the indices into imgUrl, and the other seven are 0.
	/// </summary>
	private int[] imgShapeRandom = { 0, 1, 2, 3, 4, 5, 6, 0, 0, 0, 0, 0, 0, 0 };
	private int[] flagXP = new int[14];
	private bool cntRandom = true;
	private Random rnd = new Random();
	private int shapeColor;
	/// <summary>
	/// Starting RGB components of the path colour. The customiser's sliders show 0, 175 and 205
	/// until moved, as CustomiserTests checks.
	/// </summary>
	private int redCal = 0, greenCal = 175, blueCal = 205;
	private Color startColor;
	private double[] trX = new double[14], trY = new double[14];
	private int shapeSize;
	private int[] imgRandom = new int[14];
	private double[] shapeScale = new double[14];
	private double[] shapeColorRadius = new double[14];
	private Location[] Location = new Location[14];
	private Location[] startLocationArray = new Location[14];
	private bool shapeMultiply, shapeReverse;
	private int[][,] rndPolygon;
	private int numPolygon = 12;
	private int num;
	private Location startAssignLocation;
	private int flagPath;
	private int flagShareError;

	//Size and colour customiser
	private string[] fileSize = new string[7];
	private string[] fileColor = new string[7];
	/// <summary>
	/// Seven paths, LocationSize0.txt to LocationSize6.txt. Index 0 is included here, unlike the
	/// pin and tile arrays, which start at 1.
	/// </summary>
	private string[] filLocationSize = Enumerable.Range(0, 7).Select(x => Path.Combine(FileSystem.AppDataDirectory, $"LocationSize{x}.txt")).ToArray();
	private string[] filLocationColor = Enumerable.Range(0, 7).Select(x => Path.Combine(FileSystem.AppDataDirectory, $"LocationColor{x}.txt")).ToArray();
	private int locationListSize, locationListColor;
	private string locationName, locationNameColor;
	/// <summary>
	/// Read afresh from CollectionSize's children on each access, so it follows views added to or
	/// removed from it.
	/// </summary>
	private VisualElement[] imgButtonSizeData => CollectionSize.Children.Cast<VisualElement>().ToArray();

	//MyPin
	private int flagMyPinOverlap;

	//Path
	private const double PointReachedMeters = 5;
	// A degree of longitude spans less ground than one of latitude, by the cosine of the latitude: east-west differences
	// in degrees are scaled by this to stand for the same distance as north-south ones (on the radar and in distances).
	private double LongitudeScale => Math.Cos(location.Latitude / 57.29578);
	#endregion

	#region My Pins On Radar
	private void LoadControls()
	{
		// Index 0 is null so that i lines up with the ibtnMyPin slots 1 to 5.
		EventHandler[] myPinClicked = { null, ibtnMyPin1_Clicked, ibtnMyPin2_Clicked, ibtnMyPin3_Clicked, ibtnMyPin4_Clicked, ibtnMyPin5_Clicked };
		for (int i = 1; i < 6; i++)
		{
			// Each pin starts scaled to 0.01 and fully transparent, so it stays invisible until it
			// is scaled up and its opacity raised.
			ibtnMyPin[i] = new ImageButton { Source = "outline_place_24", MaximumHeightRequest = 30, MaximumWidthRequest = 30, Scale = 0.01, Opacity = 0 };
			ibtnMyPin[i].Clicked += myPinClicked[i];
			MainGrid.Children.Add(ibtnMyPin[i]);
		}
		GridAddPin.Children.Add(borderAddPin);
		AnimRadar();
	}
	#endregion

	#region My Pin List
	private void MyPinList()
	{
		// Slot 1 stands for the whole list. The rows are built only on the first call, and later
		// calls just refresh them.
		if (GridMyList[1] == null)
		{
			EventHandler[] mapClicked = { null, IbtnMapMyList1_Clicked, IbtnMapMyList2_Clicked, IbtnMapMyList3_Clicked, IbtnMapMyList4_Clicked, IbtnMapMyList5_Clicked };
			EventHandler[] deleteClicked = { null, DeleteMyPin1_Clicked, DeleteMyPin2_Clicked, DeleteMyPin3_Clicked, DeleteMyPin4_Clicked, DeleteMyPin5_Clicked };
			var rows = new VerticalStackLayout { new Label { Text = "My Landmarks", FontSize = 20, FontAttributes = FontAttributes.Bold, Margin = 10 } };
			for (int i = 1; i < 6; i++)
			{
				lblMyList[i] = new Label { FontAttributes = FontAttributes.Bold };
				LaMyList[i] = new Label();
				LoMyList[i] = new Label();
				HoriLaLoMyList[i] = new HorizontalStackLayout { LaMyList[i], LoMyList[i] };
				vMyList[i] = new VerticalStackLayout { lblMyList[i], HoriLaLoMyList[i] };
				ibtnMapMyList[i] = new ImageButton { Source = "outline_place_24" };
				ibtnMapMyList[i].Clicked += mapClicked[i];
				ibtnDeleteMyList[i] = new ImageButton { Source = "baseline_delete_24" };
				ibtnDeleteMyList[i].Clicked += deleteClicked[i];
				HoriBtnsMyList[i] = new HorizontalStackLayout { ibtnMapMyList[i], ibtnDeleteMyList[i] };
				HoriBtnsMyList[i].HorizontalOptions = LayoutOptions.End;
				GridMyList[i] = new Grid { vMyList[i], HoriBtnsMyList[i] };
				GridMyList[i].Margin = 10;
				rows.Add(GridMyList[i]);
			}
			brdMyList.Content = new ScrollView { Content = rows };
			MainGrid.Children.Add(brdMyList);
		}

		for (int i = 1; i < 6; i++)
		{
			// A slot's row shows only when its MyPin file exists, and its label takes that file's
			// text. The label of an absent slot is cleared.
			GridMyList[i].IsVisible = File.Exists(fileMyPin[i]);
			lblMyList[i].Text = GridMyList[i].IsVisible ? File.ReadAllText(fileMyPin[i]) : "";
		}
		// Opening resets any offset and scales the list to full size over 50 ms. The animations
		// are not awaited, so flagMyList is already 1 while they run.
		brdMyList.TranslationY = 0;
		brdMyList.ScaleTo(1, 50);
		brdMyList.ScaleYTo(1, 50);
		brdMyList.IsEnabled = true;
		flagMyList = 1;
	}
	#endregion

	#region Brand Markers
	private void LoadMarker()
	{
		// Only brands without a marker get one, so a later call after BrandList grows adds the new
		// brands and keeps the old. The brand Id indexes every marker array directly.
		foreach (var item in BrandList.Where(x => PinGrid[x.Id] == null))
		{
			imgPin[item.Id] = new CachedImage { Source = item.PictureUrl, Aspect = Aspect.AspectFill, HeightRequest = 40, WidthRequest = 40 };
			brdPin[item.Id] = new Border
			{
				StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = 20 },
				Stroke = Color.FromArgb("#00afff"),
				StrokeThickness = 2,
				Content = imgPin[item.Id],
			};
			imgPin2[item.Id] = new Image { Source = "outline_place_24", VerticalOptions = LayoutOptions.End };
			// A transparent button on top of the picture and pin icon catches the tap and passes
			// the brand to ViewPinCommand.
			ibtnPin[item.Id] = new ImageButton { BackgroundColor = Colors.Transparent, Command = ViewPinCommand, CommandParameter = item };
			PinGrid[item.Id] = new Grid { brdPin[item.Id], imgPin2[item.Id], ibtnPin[item.Id] };
			// The marker is parked 20000 units away, far off-screen, until it is moved into place.
			PinGrid[item.Id].TranslationX = 20000;
			PinGrid[item.Id].TranslationY = 20000;
			// The name button starts scaled to 0.01 and disabled, so it stays hidden until the
			// brand is selected.
			btnDetails[item.Id] = new Button { Text = item.Name, Scale = 0.01, IsEnabled = false, Command = ViewDetailCommand, CommandParameter = item };
			MainGrid.Children.Add(PinGrid[item.Id]);
			MainGrid.Children.Add(btnDetails[item.Id]);
		}
		flagDatabase = 1;
	}
	#endregion

	#region Path Tiles
	private void PathingFunc()
	{
		// Index 0 is null so that the handlers line up with tiles 1 to 20.
		EventHandler<TappedEventArgs>[] shapeClicked = { null, Shape1Clicked, Shape2Clicked, Shape3Clicked, Shape4Clicked, Shape5Clicked,
			Shape6Clicked, Shape7Clicked, Shape8Clicked, Shape9Clicked, Shape10Clicked, Shape11Clicked, Shape12Clicked, Shape13Clicked,
			Shape14Clicked, Shape15Clicked, Shape16Clicked, Shape17Clicked, Shape18Clicked, Shape19Clicked, Shape20Clicked };
		var tiles = new VerticalStackLayout { new Label { Text = "Path Patterns", FontSize = 20, FontAttributes = FontAttributes.Bold, Margin = 10 } };
		for (int i = 1; i < 21; i++)
		{
			imgShape[i] = new Image { Source = "shape" + i };
			lblShapeSelected[i] = new Label { Text = txtShape[i], FontAttributes = FontAttributes.Bold };
			lblXP1[i] = new Label { Text = "0" };
			lblXP2[i] = new Label { Text = "xp" };
			HoriXP[i] = new HorizontalStackLayout { lblXP1[i], lblXP2[i] };
			borderXP1[i] = new Border { Content = HoriXP[i], StrokeThickness = 0, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.End };
			GridPath[i] = new Grid { imgShape[i], lblShapeSelected[i], borderXP1[i] };
			// From tile 7 on, each tile carries a dark overlay with a lock and a required-XP
			// label. PathTraced hides the overlay by its opacity once the total XP is enough.
			if (i >= 7)
			{
				imglockLevel[i] = new Image { Source = "baseline_lock_24" };
				lblRequiredXP[i] = new Label();
				vlockLevel[i] = new VerticalStackLayout { imglockLevel[i], lblRequiredXP[i] };
				lockLevel[i] = new Grid { vlockLevel[i] };
				lockLevel[i].BackgroundColor = Color.FromArgb("#af000000");
				GridPath[i].Add(lockLevel[i]);
			}
			TapShape[i] = new TapGestureRecognizer();
			TapShape[i].Tapped += shapeClicked[i];
			borderPath[i] = new Border { WidthRequest = 90, StrokeThickness = 0, Content = GridPath[i] };
			borderPath[i].GestureRecognizers.Add(TapShape[i]);
			tiles.Add(borderPath[i]);
		}
		// Each call builds fresh tiles and replaces the scroll view's content with them.
		borderPathMain.Content = new ScrollView { Content = tiles };
	}
	#endregion

	#region Pattern
	// The patterns lay their points out in the same degree steps east-west as north-south; the east-west offsets are
	// widened by LongitudeScale so that the points stand as far apart on the ground as the pattern's distance says.
	private void PatternSelected()
	{
		// SelectedPattern picks the pattern method by index. Index 0 holds null and anything above
		// 20 is out of range, so either throws.
		new Action[] { null, Pattern1, Pattern2, Pattern3, Pattern4, Pattern5, Pattern6, Pattern7, Pattern8,
			Pattern9, Pattern10, Pattern11, Pattern12, Pattern13, Pattern14, Pattern15, Pattern16, Pattern17, Pattern18, Pattern19, Pattern20 }[SelectedPattern]();
		// At latitude 60° LongitudeScale is 0.5, so a point laid 0.001° east of the user moves to
		// 0.002° east.
		for (int i = 0; i < ImagesPerPattern; i++) longi[i] = location.Longitude + (longi[i] - location.Longitude) / LongitudeScale;
	}

	// Places the selected pattern's points around the user and opens its panel (distance, rotation, swipe to start).
	private void StartPattern()
	{
		// Every line and point button is removed first, so a pattern with fewer points than the
		// last leaves no stale ones. The first ImagesPerPattern buttons are then reused or created
		// and added back.
		for (int i = 0; i < LinePoint.Length; i++)
		{
			MainGrid.Children.Remove(LinePoint[i]);
			MainGrid.Children.Remove(ibtnPoint[i]);
		}
		for (int i = 0; i < ImagesPerPattern; i++)
		{
			LinePoint[i] ??= new ImageButton { Source = "line", Opacity = 0.5 };
			ibtnPoint[i] ??= new ImageButton { Source = "point", MaximumHeightRequest = 20, MaximumWidthRequest = 20, CornerRadius = 10, BackgroundColor = Color.FromArgb("#00ffaf") };
			MainGrid.Children.Add(LinePoint[i]);
			MainGrid.Children.Add(ibtnPoint[i]);
		}
		// Each start resets the rotation to 0 and fills both entries with the current values
		// before the points are placed.
		rotationPathSelected = 0;
		entryDistance.Text = distancePathSelected.ToString();
		entryRotation.Text = rotationPathSelected.ToString();
		PatternSelected();
		imgRotateShape.Source = "shape" + SelectedPattern;

		// Removing and re-adding the panel puts it last among MainGrid's children, so it is drawn
		// above the rest.
		MainGrid.Children.Remove(GridPatternMain);
		MainGrid.Children.Add(GridPatternMain);
		Grid.SetRow(GridPatternMain, 2);
		// A value of 1 means the pattern is placed but not started; StartPath counts reached
		// points only at 2.
		flagPathStart = 1;
		flagPage = 1;
	}

	private void EntryDistance_TextChanged(object sender, TextChangedEventArgs e)
	{
		// Text that does not parse in the current culture keeps the last distance. With no
		// location yet, a parsed value is neither stored nor applied.
		canConvertDistance = double.TryParse(e.NewTextValue, out var distance);
		if (canConvertDistance && location != null)
		{
			distancePathSelected = distance;
			PatternSelected();
		}
	}

	private void EntryRotation_TextChanged(object sender, TextChangedEventArgs e)
	{
		// Same rule as the distance entry: unparsable text or a missing location leaves the
		// rotation as it was.
		canConvertRotation = double.TryParse(e.NewTextValue, out var rotation);
		if (canConvertRotation && location != null)
		{
			rotationPathSelected = rotation;
			PatternSelected();
		}
	}

	// Follows the walk while a pattern is placed: keeps its points on the radar around the user and, once the trace has
	// started, counts the next point as reached within PointReachedMeters. Star patterns alternate between their points
	// and the centre (as AnimRadar pulses them); the others go through the points in order, back to the start.
	private async void StartPath()
	{
		// Only one loop runs at a time: a second call returns while flagPath is 1, and the flag is
		// cleared when the loop ends.
		if (flagPath == 1) return;
		flagPath = 1;
		while (flagPathStart > 0)
		{
			// Any exception in a tick, such as one from a missing location or point, is dropped,
			// and the loop tries again 250 ms later.
			try
			{
				for (int i = 0; i < ImagesPerPattern; i++)
				{
					// Both axes use MainGrid.Width/360 per degree (the latitude term's /180 is
					// halved), times radiusCalc. Y is negated because screen Y grows downward, so
					// points to the north sit above the centre. With a width of 412, a point
					// 0.001° north moves by about -0.00114 × radiusCalc.
					ibtnPoint[i].TranslationY = LinePoint[i].TranslationY = ((MainGrid.Width * lat[i] / 180) - (MainGrid.Width * location.Latitude / 180)) * 0.5 * -radiusCalc;
					ibtnPoint[i].TranslationX = LinePoint[i].TranslationX = ((MainGrid.Width * longi[i] / 360) - (MainGrid.Width * location.Longitude / 360)) * radiusCalc * LongitudeScale;
				}
				if (flagPathStart == 2)
				{
					bool star = SelectedPattern == 2 || (SelectedPattern >= 10 && SelectedPattern <= 16);
					// For a star pattern, with scoreCount and flagEven both at 0 the targets run:
					// the last point, then point 0, the last point, point 1, and so on. Even steps
					// aim at the last point and odd steps at point scoreCount/2.
					int next = !star ? scoreCount : flagEven % 2 == 0 ? (int)ImagesPerPattern - 1 : scoreCount / 2;
					// Degrees, with the east-west part scaled by LongitudeScale, times 100000 give
					// metres. A point 0.00005° due north is 5 m away and counts as reached.
					double meters = Math.Sqrt(Math.Pow(lat[next] - location.Latitude, 2) + Math.Pow((longi[next] - location.Longitude) * LongitudeScale, 2)) * 100000;
					lblDistTreasure.Text = Math.Round(meters * distTypeSmallMultiplier) + distTypeSmall;
					if (meters <= PointReachedMeters)
					{
						scoreCount++;
						flagEven++;
						if (scoreCount >= numberTurns) PathTraced();
					}
				}
			}
			catch { }
			await Task.Delay(250);
		}
		flagPath = 0;
	}

	// XP of a finished trace, 0 to 100, from its time against its distance: walking the pattern's distance at a walking
	// pace (1.4 m/s) scores 50, faster more, slower less: XP = 100 * paceTime / (paceTime + timeTaken).
	// A pattern keeps its best XP; the total unlocks a level per 15 XP from pattern 7.
	private void PathTraced()
	{
		timeTaken = DateTime.Now - startTime;
		// Example: a 140 m distance gives paceSeconds 100. A trace taking 100 s scores 50, one
		// taking 50 s scores 67, and one taking 300 s scores 25.
		double paceSeconds = distancePathSelected / 1.4;
		int xp = (int)Math.Round(100 * paceSeconds / (paceSeconds + timeTaken.TotalSeconds));
		// A missing or unreadable file counts as -1, so the first trace of a pattern is always
		// saved, even at 0 XP.
		double best = File.Exists(fileXP[SelectedPattern]) && double.TryParse(File.ReadAllText(fileXP[SelectedPattern]), out double saved) ? saved : -1;
		if (xp > best)
		{
			File.WriteAllText(fileXP[SelectedPattern], xp.ToString());
			// allScore grows only by the improvement: raising a best of 40 to 55 adds 15.
			allScore += xp - Math.Max(best, 0);
		}
		for (int i = 7; i < 21; i++)
		{
			// Tile i needs 15 × (i − 6) total XP: 15 for tile 7, 30 for tile 8 and 210 for tile
			// 20. Only the overlay's opacity changes.
			if (allScore >= 15 * (i - 6))
			{
				lockLevel[i].Opacity = 0;
			}
		}

		IbtnAgreeExit_Clicked(this, EventArgs.Empty);
		lblVictXP.Text = $"+{xp} xp";
		MainGrid.Children.Add(borderVictMain);
		flagPage = 1;
	}
	#endregion

	// The main screen's exit control, and the trace button while a trace runs: asks with GridExit (OpenMenu, flagT 3).
	private async void ExitClicked(object sender, EventArgs e)
	{
		// flagT is 3 only while the menu is awaited, and then it returns to the value it had
		// before, whatever OpenMenu set.
		var shown = flagT;
		flagT = 3;
		MainGrid.Children.Remove(GridExit);
		await OpenMenu();
		flagT = shown;
	}
}
