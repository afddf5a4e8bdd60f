/*
 * Walks the main menu, its share, rate and about entries, the exit prompt and the back button,
 * reading the printed screens and the share and open lines the phone prints for actions handed
 * outside the app.
 */
using Xunit;
using static LocoMark.Tests.PhoneScript;

namespace LocoMark.Tests;

public class MenuTests
{
	/// <summary>
	/// Store page address expected both in the share text and as the page the rate button opens.
	/// </summary>
	const string StoreUrl = "https://play.google.com/store/apps/details?id=com.LocoMark.MiRadar";

	[Fact]
	public void MenuShowsItsSixButtonsAndOpensTheirPanels()
	{
		// s[0] is the open menu, and s[1], s[2], s[3] show the landmark list, the drop-pin panel
		// and the preferences, each opened from the menu, which closes as they open.
		var s = Screens(new PhoneScript().Play(Here, "wait 2", "tap borderMainMenu", "show", "tap btnMyListMenu", "show",
			"back", "tap borderMainMenu", "tap btnAddPinMenu", "show", "tap ibtnCancelAddPin", "tap borderMainMenu", "tap btnDisplayMenu", "show"));

		foreach (var button in new[] { "btnMyListMenu Button: My Landmarks", "btnAddPinMenu Button: Drop Pin", "btnDisplayMenu Button: Display Type",
			"btnShareMenu Button: Share App", "btnRateMenu Button: Rate App", "btnAboutMenu Button: About Us" })
			Assert.Contains(button, s[0]);
		Assert.Contains("brdMyList Border", s[1]);
		Assert.DoesNotContain("GridMenu", s[1]);
		Assert.Contains("borderAddPin Border", s[2]);
		Assert.Contains("GridPref Grid", s[3]);
		Assert.DoesNotContain("GridMenu", s[3]);
	}

	[Fact]
	public void ShareAndRateHandTheStorePageToThePhone()
	{
		var output = new PhoneScript().Play(Here, "wait 2", "tap borderMainMenu", "tap btnShareMenu", "show", "tap borderMainMenu", "tap btnRateMenu");

		Assert.Contains($"share: Share LocoMark: {StoreUrl}", output);
		Assert.DoesNotContain("GridMenu", Screens(output)[0]);
		Assert.Contains($"open: {StoreUrl}", output);
	}

	[Fact]
	public void AboutPageShowsItsTextsTurnsItsLogoAndGoesBack()
	{
		var output = new PhoneScript().Play(Here, "wait 2", "tap borderMainMenu", "tap btnAboutMenu", "wait 2", "show",
			"tap lblEmailAbout", "tap ibtnEmail", "tap lblFacebook", "tap btnFacebook", "back", "gps -33.91 18.42", "wait 2", "show",
			"tap borderAppInfo", "show");
		var s = Screens(output);

		Assert.StartsWith("AboutPage", s[0]);
		// The printout writes a newline inside a label as the two characters backslash and n, so
		// the texts are matched with that pair.
		Assert.Contains("lblShortDesc Label: Version: 3.3.2\\nExplore your Surroundings with RADAR in your pocket!", s[0]);
		Assert.Contains("lblFullDesc Label: \\n\\nLocoMark Path Tracer & Brand Locator", s[0]);
		Assert.Contains("lblDisclaimer Label: LocoMark does not require any personal information", s[0]);
		Assert.Contains("lblEmailAbout Label: contact@locomark.app", s[0]);
		Assert.Matches(@"imgRotateShape Image: \w+ \(turned 0,\d+,\d+\)", s[0]);
		// Splitting on a line and counting the pieces minus one counts its occurrences: the email
		// label and its button each open mail, and the Facebook label and its button each open the
		// page.
		Assert.Equal(2, output.Split("open: mailto:contact@locomark.app").Length - 1);
		Assert.Equal(2, output.Split("open: https://www.facebook.com/profile.php?id=100000000000000").Length - 1);
		Assert.StartsWith("MainPage", s[1]);
		Assert.Contains("lblLat Label: Latitude:\t-33.91", s[1]);
		// Back returns to the main page, which still follows the GPS, and tapping borderAppInfo
		// opens About again.
		Assert.StartsWith("AboutPage", s[2]);
	}

	[Fact]
	public void ExitAsksAndQuitsOnlyWhenAgreed()
	{
		var output = new PhoneScript().Play(Here, "wait 2", "tap ibtnExit", "show", "tap ibtnCancelExit", "show", "tap ibtnExit", "tap ibtnAgreeExit", "show");
		var s = Screens(output);

		Assert.Contains("GridExit Grid", s[0]);
		Assert.DoesNotContain("GridExit", s[1]);
		// Agreeing prints app quit last and ends the session, so the third show never prints and
		// there are only two screens.
		Assert.EndsWith("app quit\n", output);
		Assert.Equal(2, s.Length);
	}

	[Fact]
	public void BackClosesWhatIsOpenInItsOrder()
	{
		// Points the app at the sample Firestore file, with the path resolved from the test's
		// working directory, for the pin and details taps that follow.
		var phone = new PhoneScript { Database = Path.GetFullPath("../../../../../stubs/Firestore/sample-db.json") };
		var s = Screens(phone.Play(Here, "wait 3",
			"tap borderMainMenu", "back", "show",
			"tap borderMyPin", "back", "show",
			"tap ibtnPin[0]", "tap btnDetails[0]", "back", "show",
			"tap borderMainMenu", "tap btnDisplayMenu", "back", "show", "back", "back", "show",
			"back", "gps -33.91 18.42", "wait 2", "show"));

		Assert.DoesNotContain("GridMenu", s[0]);
		Assert.DoesNotContain("brdMyList", s[1]);
		Assert.DoesNotContain("scrlDetails", s[2]);
		// A single back after opening the preferences through the menu leaves the panel open; two
		// more backs close it, and a back with nothing open stays on the main page.
		Assert.Contains("GridPref", s[3]);
		Assert.DoesNotContain("GridPref", s[4]);
		Assert.StartsWith("MainPage", s[5]);
		Assert.Contains("lblLat Label: Latitude:\t-33.91", s[5]);
	}
}
