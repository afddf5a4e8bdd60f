/*
 * Drives the display settings through scripted phone sessions and checks the printed screens and
 * the app data files: the radius slider and sheet, kilometre and mile units, the map type, the
 * preferences panel and copying coordinates. Several tests reuse one PhoneScript across Play
 * calls, so each later call is a restart that reads the files the earlier one wrote.
 */
using Xunit;
using static LocoMark.Tests.PhoneScript;

namespace LocoMark.Tests;

public class DisplayTests
{
	static readonly string[] OpenPreferences = { "tap borderMainMenu", "tap btnDisplayMenu" };

	[Fact]
	public void RadiusSliderFollowsTheZoomTableInKilometresAndMiles()
	{
		var phone = new PhoneScript();
		var script = new List<string> { Here, "wait 2" };
		// Each slider position is followed by a show, so s[0] to s[11] hold positions 1 to 12 in
		// kilometres, and the mile pass after the unit switch fills s[13] to s[24].
		for (int zoom = 1; zoom <= 12; zoom++) script.AddRange(new[] { $"slide sldZoom1 {zoom}", "show" });
		script.AddRange(OpenPreferences);
		script.AddRange(new[] { "tap ibtnDistPrefmi", "show" });
		for (int zoom = 1; zoom <= 12; zoom++) script.AddRange(new[] { $"slide sldZoom1 {zoom}", "show" });
		script.AddRange(new[] { "slide sldZoom1 9", "wait 2", "show" });

		var s = Screens(phone.Play(script.ToArray()));

		string[] km = { "50km", "35km", "20km", "10km", "5km", "2km", "1km", "500m", "250m", "100m", "50m", "25m" };
		// Each mile label is its kilometre neighbour converted: 50 km / 1.609 = 31.07, shown as
		// 31.1mi; below 1 km yards take over, so 500 m / 0.9144 = 546.8 gives 547yd.
		string[] mi = { "31.1mi", "21.7mi", "12.4mi", "6.2mi", "3.1mi", "1.2mi", "0.6mi", "547yd", "273yd", "109yd", "55yd", "27yd" };
		for (int i = 0; i < 12; i++)
		{
			Assert.Contains($"CounterBtn Button: Radius: {km[i]}\n", s[i]);
			Assert.Contains($"sldZoom1 Slider: {i + 1}\n", s[i]);
			Assert.Contains($"CounterBtn Button: Radius: {mi[i]}\n", s[13 + i]);
		}
		// s[12] is the first show after switching to miles, with the slider still at 12, so 25 m
		// reads as 27yd.
		Assert.Contains("CounterBtn Button: Radius: 27yd\n", s[12]);
		Assert.Contains("radius 0.25km", s[25]);
		// 72000 is the value saved for slider position 9; the sheet test expects 180000 for
		// position 10.
		Assert.Equal("72000", phone.Read("ScaleRadius.txt"));
	}

	[Fact]
	public void SavedRadiusScaleIsKeptAfterARestart()
	{
		// A pin about 1 km north is on the radar at the first scale and off it at 250 m.
		var phone = new PhoneScript();
		phone.Write("MyPin1.txt", "Far");
		phone.Write("MyPinLa1.txt", "-33.9149");
		phone.Write("MyPinLo1.txt", "18.4241");
		// The first show comes before the slide, so moving to 9 only changes the saved scale,
		// which the second Play must load on restart.
		var before = Screens(phone.Play(Here, "wait 2", "show", "slide sldZoom1 9"))[0];
		var after = Screens(phone.Play(Here, "wait 2", "show"))[0];

		Assert.Contains("ibtnMyPin[1]", before);
		Assert.DoesNotContain("ibtnMyPin[1]", after);
	}

	[Fact]
	public void RadiusSheetSetsTheScaleUnlessCancelled()
	{
		var phone = new PhoneScript();
		var output = phone.Play(Here, "wait 2", "tap CounterBtn", "100m", "show", "tap CounterBtn", "Cancel", "show");
		var s = Screens(output);

		// The sheet lists the scales from smallest to largest, the reverse of the slider order, so
		// 100m is position 10.
		Assert.Contains("sheet: Radius Scale | 25m / 50m / 100m / 250m / 500m / 1km / 2km / 5km / 10km / 20km / 35km / 50km | Cancel", output);
		Assert.Contains("CounterBtn Button: Radius: 100m\n", s[0]);
		Assert.Contains("sldZoom1 Slider: 10\n", s[0]);
		Assert.Contains("CounterBtn Button: Radius: 100m\n", s[1]);
		Assert.Contains("sldZoom1 Slider: 10\n", s[1]);
		Assert.Equal("180000", phone.Read("ScaleRadius.txt"));
	}

	[Fact]
	public void RadiusSheetWaitsWhileAnOverlayIsOpen()
	{
		// CounterBtn is tapped with the menu, the preferences panel and the exit prompt open in
		// turn, then once with nothing open; only that last tap may raise the sheet.
		var output = new PhoneScript().Play(Here, "wait 2",
			"tap borderMainMenu", "tap CounterBtn",
			"tap btnDisplayMenu", "tap CounterBtn", "tap btnPrefDone",
			"tap ibtnExit", "tap CounterBtn", "tap ibtnCancelExit",
			"tap CounterBtn", "Cancel");

		Assert.Single(output.Split('\n'), line => line.StartsWith("sheet: Radius Scale"));
	}

	[Fact]
	public void MilesAreHighlightedKeptAndUsedForDistances()
	{
		var phone = new PhoneScript();
		phone.Write("MyPin1.txt", "Home");
		phone.Write("MyPinLa1.txt", "-33.9239");
		phone.Write("MyPinLo1.txt", "18.4241");
		// Three sessions on one data folder: choose miles, restart with miles still in force, then
		// switch back to kilometres.
		var miles = Screens(phone.Play(new[] { Here, "wait 2" }.Concat(OpenPreferences).Concat(new[] { "tap ibtnDistPrefmi", "show" }).ToArray()))[0];
		var fileAfterMiles = phone.Read("DistType.txt");
		var restarted = Screens(phone.Play(Here, "wait 2", "tap ibtnMyPin[1]", "wait 2", "show"))[0];
		var km = Screens(phone.Play(new[] { Here, "wait 2" }.Concat(OpenPreferences).Concat(new[] { "tap ibtnDistPrefkm", "tap btnPrefDone", "tap ibtnMyPin[1]", "wait 2", "show" }).ToArray()))[0];

		Assert.Equal("mi", fileAfterMiles);
		Assert.Contains("ibtnDistPrefmi Border: #FF00FFAF", miles);
		Assert.Contains("ibtnDistPrefkm Border: #7F1F2F3F", miles);
		Assert.Contains("CounterBtn Button: Radius: 31.1mi", miles);
		// The pin lies 0.001° north of the fix and reads 100 m in kilometres; 100 m / 0.9144 =
		// 109.4, hence 109 yd.
		Assert.Contains("lblDistMyPin Label: 109\n", restarted);
		Assert.Contains("lblUnitIndiMyPin Label: yd", restarted);
		Assert.Equal("km", phone.Read("DistType.txt"));
		Assert.Contains("CounterBtn Button: Radius: 50km", km);
		Assert.Contains("lblDistMyPin Label: 100\n", km);
		Assert.Contains("lblUnitIndiMyPin Label: m\n", km);
	}

	[Fact]
	public void MapTypeIsShownSavedAndKept()
	{
		var phone = new PhoneScript();
		// No GPS fix is given, and s[0], s[1], s[2] follow the taps on types 2, 3 and 2 again.
		var s = Screens(phone.Play(OpenPreferences.Concat(new[] { "tap ibtnMapType2", "show", "tap ibtnMapType3", "show", "tap ibtnMapType2", "show" }).ToArray()));
		var restarted = Screens(phone.Play("show"))[0];

		Assert.Contains("map Map: Satellite", s[0]);
		Assert.Contains("ibtnMapType2 Border: #FF00FFAF", s[0]);
		Assert.Contains("map Map: Hybrid", s[1]);
		Assert.Contains("map Map: Satellite", s[2]);
		Assert.Equal("Satellite", phone.Read("MapType.txt"));
		Assert.Contains("map Map: Satellite", restarted);

		Assert.Contains("map Map: Street", Screens(phone.Play(OpenPreferences.Concat(new[] { "tap ibtnMapType1", "show" }).ToArray()))[0]);
	}

	[Fact]
	public void PreferencesPanelOpensAndCloses()
	{
		// s[0] is the open panel, s[1] follows the map type tap and Done, s[2] follows three backs
		// after reopening it.
		var s = Screens(new PhoneScript().Play(OpenPreferences.Concat(new[] { "show", "tap ibtnMapType", "tap btnPrefDone", "show" })
			.Concat(OpenPreferences).Concat(new[] { "back", "back", "back", "show" }).ToArray()));

		Assert.Contains("GridPref Grid", s[0]);
		Assert.Contains("vPref VerticalStackLayout", s[0]);
		Assert.Contains("ibtnDistPrefkm Border", s[0]);
		Assert.DoesNotContain("GridPref", s[1]);
		Assert.DoesNotContain("GridPref", s[2]);
	}

	[Fact]
	public void CopiesTheCoordinatesOrSaysTheGpsIsMissing()
	{
		// The first copy uses the fix; after gps off and a wait the second copy raises the alert
		// instead.
		var output = new PhoneScript().Play(Here, "wait 2", "tap ibtnCopyCoord", "gps off", "wait 2", "tap ibtnCopyCoord");

		Assert.Contains("copy: -33.9249, 18.4241", output);
		Assert.Contains("alert: GPS Error | Location Not Found | Okay", output);
	}
}
