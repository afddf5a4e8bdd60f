/*
 * Checks the main page labels, map and radar as the GPS fix comes, goes and returns, and that
 * empty settings files still let the app start.
 */
using Xunit;

namespace LocoMark.Tests;

public class MainScreenTests
{
	[Fact]
	public void LabelsMapAndRadarFollowTheGps()
	{
		// Four shows: before any fix, after the Here fix, after gps off and after a new fix; the
		// map sits at 0,0 with a 15000 km radius until the first fix, then takes the 50 km start
		// scale.
		var s = PhoneScript.Screens(new PhoneScript().Play("show", PhoneScript.Here, "wait 2", "show", "gps off", "wait 2", "show", "gps -33.9 18.5", "wait 2", "show"));

		Assert.StartsWith("MainPage", s[0]);
		Assert.Contains("lblLat Label: GPS Not Found. Check location services", s[0]);
		Assert.Contains("lblLong Label: Could not load data. Reconnecting..", s[0]);
		Assert.Contains("map Map: Street centre 0,0 radius 15000km", s[0]);
		Assert.Contains("lblMyPinLeft Label: 5 x ", s[0]);

		Assert.Contains("lblLat Label: Latitude:\t-33.9249", s[1]);
		Assert.Contains("lblLong Label: Longitude:\t18.4241", s[1]);
		Assert.Contains("map Map: Street centre -33.9249,18.4241 radius 50km", s[1]);
		Assert.Contains("imgRadar Image: radar_spiral", s[1]);
		Assert.Contains("ibtnUser ImageButton", s[1]);

		Assert.Contains("lblLat Label: GPS Not Found. Check location services", s[2]);
		Assert.Contains("lblLat Label: Latitude:\t-33.9", s[3]);
		Assert.Contains("lblLong Label: Longitude:\t18.5", s[3]);
		Assert.DoesNotContain("crash:", string.Concat(s));
	}

	[Fact]
	public void GpsSurvivesBeingLostAgainAndAgain()
	{
		var script = new List<string>();
		// Eleven rounds of a fix followed by its loss, one second apart, come before a final fix
		// that must still reach the labels.
		for (int i = 0; i < 11; i++) script.AddRange(new[] { PhoneScript.Here, "wait 1", "gps off", "wait 1" });
		script.AddRange(new[] { "gps -33.91 18.42", "wait 2", "show" });

		var s = PhoneScript.Screens(new PhoneScript().Play(script.ToArray()));

		Assert.Contains("lblLat Label: Latitude:\t-33.91", s[0]);
	}

	[Fact]
	public void SettingsFilesWithoutANumberDoNotStopTheStart()
	{
		var phone = new PhoneScript();
		// Empty files for the scale, the pin count and the level 4 XP; the start must still show
		// the fix and all 5 pins free, the same as with no files.
		foreach (var file in new[] { "ScaleRadius.txt", "MyPinCount.txt", "ScoreXP4.txt" }) phone.Write(file, "");
		var s = PhoneScript.Screens(phone.Play(PhoneScript.Here, "wait 2", "show"));

		Assert.Contains("lblLat Label: Latitude:\t-33.9249", s[0]);
		Assert.Contains("lblMyPinLeft Label: 5 x ", s[0]);
	}
}
