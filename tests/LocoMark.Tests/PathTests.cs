/*
 * Tests tracing path patterns: the picker and its XP locks, placing a pattern, the distance and
 * rotation entries, reaching the points in order, and the XP won. Place opens the picker at the
 * Here fix and taps one tile; a right swipe on GridPatternMain starts the trace and a left swipe
 * cancels it. Each Gps step moves the fix and then waits two seconds, and lblDistTreasure shows
 * the distance to the next point due.
 */
using Xunit;
using static LocoMark.Tests.PhoneScript;

namespace LocoMark.Tests;

public class PathTests
{
	// Pattern points around the start -33.9249, 18.4241 at the least distance: a point of Square (4, 40 m) and Antenna
	// (2, 40 m) lies 7.07 m (0.0000707°) off the start on each axis; Line (1, 20 m) goes 20 m north. A metre east-west
	// is E times the degrees of one north-south, as a degree of longitude narrows by the cosine of the latitude.
	const double Lat = -33.9249, Lon = 18.4241, D = 0.0000707107;
	/// <summary>
	/// E = 1 / cos(-33.9249°), about 1.205 degrees of longitude per degree of latitude for the same
	/// ground.
	/// </summary>
	static readonly double E = 1 / Math.Cos(Lat * Math.PI / 180);
	/// <summary>
	/// The Square's points in trace order: 7.07 m north and east, 14.14 m north, 7.07 m north and
	/// west, then back at the start; neighbours are √(7.07² + 7.07²) = 10 m apart.
	/// </summary>
	static readonly string[] SquareWalk = { Gps(Lat + D, Lon + D * E), Gps(Lat + 2 * D, Lon), Gps(Lat + D, Lon - D * E), Gps(Lat, Lon) };

	/// <summary>
	/// The string holds two script lines, and Play joins all lines with newlines, so it runs as a
	/// move followed by a wait.
	/// </summary>
	static string Gps(double lat, double lon) => FormattableString.Invariant($"gps {lat} {lon}\nwait 2");

	static string[] Place(int pattern) => new[] { Here, "wait 2", "tap btnTreasure", $"tap borderPath[{pattern}]" };

	[Fact]
	public void PickerShowsTwentyTilesLockedFromSevenOn()
	{
		var output = new PhoneScript().Play(Here, "wait 2", "tap btnTreasure", "show", "tap borderPath[7]", "show", "gps off", "wait 2", "tap borderPath[4]");
		var s = Screens(output);

		// The unlock cost is 15 × (i − 6) XP from level 7 on: 15 at level 7 and 210 at level 20.
		for (int i = 1; i <= 20; i++) Assert.Contains($"borderPath[{i}] Border", s[0]);
		Assert.Contains("lblShapeSelected[4] Label: Square", s[0]);
		Assert.Contains("lockLevel[7] Grid", s[0]);
		Assert.Contains("lblRequiredXP[7] Label: Get 15xp", s[0]);
		Assert.Contains("lblRequiredXP[20] Label: Get 210xp", s[0]);
		Assert.DoesNotContain("lockLevel[6]", s[0]);
		// Tapping a locked tile leaves the picker open, and tapping a free tile without a fix
		// gives the GPS alert.
		Assert.DoesNotContain("GridPatternMain", s[1]);
		Assert.Contains("borderPathMain Border", s[1]);
		Assert.Contains("alert: GPS Error | Location Not Found | Okay", output);
	}

	[Fact]
	public void PlacingShowsThePointsAndThePanel()
	{
		var s = Screens(new PhoneScript().Play(Place(4).Append("show").ToArray()));

		Assert.DoesNotContain("borderPathMain", s[0]);
		for (int i = 0; i < 4; i++)
		{
			Assert.Contains($"ibtnPoint[{i}] ImageButton", s[0]);
			Assert.Contains($"LinePoint[{i}] ImageButton", s[0]);
		}
		Assert.Contains("GridPatternMain Grid", s[0]);
		Assert.Contains("entryDistance Entry: 40\n", s[0]);
		Assert.Contains("entryRotation Entry: 0\n", s[0]);
	}

	[Fact]
	public void DistanceSpreadsThePointsAndRotationTurnsThem()
	{
		var spread = Screens(new PhoneScript().Play(Place(4).Concat(new[] { "type entryDistance 80", "swipe GridPatternMain right", "wait 2", "show" }).ToArray()))[0];
		// Turned by 45°, the first point lies 10 m due north; reaching it leaves 10 m to the next one.
		var turned = Screens(new PhoneScript().Play(Place(4).Concat(new[] { "type entryRotation 45", "swipe GridPatternMain right", Gps(Lat + 0.0001, Lon), "show" }).ToArray()))[0];
		// Turned by 90°, Line's point lies due west: 100 m of ground there, halfway 50 m, and standing on it wins.
		var west = Screens(new PhoneScript().Play(Place(1).Concat(new[] { "type entryRotation 90", "type entryDistance 100", "swipe GridPatternMain right",
			Gps(Lat, Lon - 0.0005 * E), "show", Gps(Lat, Lon - 0.001 * E), "show" }).ToArray()));

		// At 80 m the first point is 14.14 m north and 14.14 m east of the start, √2 × 14.14 = 20
		// m away.
		Assert.Contains("lblDistTreasure Label: 20m", spread);
		Assert.Contains("lblDistTreasure Label: 10m", turned);
		Assert.Contains("lblDistTreasure Label: 50m", west[0]);
		Assert.Contains("borderVictMain Border", west[1]);
	}

	[Fact]
	public void TooShortOrNotANumberDoesNotStart()
	{
		var output = new PhoneScript().Play(Place(4).Concat(new[] { "type entryDistance 10", "swipe GridPatternMain right", "type entryDistance ten", "swipe GridPatternMain right", "show" }).ToArray());

		// Both 10, which is under the 40 m least, and text that is not a number give the same
		// alert, and the trace does not start.
		Assert.Equal(2, output.Split("alert: Error | Invalid Input or Value(s) Under Minimum Distance: 40m\\nTry at least: 40 meters Distance. | Okay").Length - 1);
		Assert.Contains("lblTracePath Label: Trace Path", Screens(output)[0]);
	}

	[Fact]
	public void TracingTheSquareWinsItsXpAndUnlocksTheNextLevel()
	{
		var phone = new PhoneScript();
		var s = Screens(phone.Play(Place(4).Concat(new[] { "swipe GridPatternMain right", "wait 2", "show" }).Concat(SquareWalk)
			.Concat(new[] { "show", "back", "tap btnTreasure", "wait 2", "show" }).ToArray()));

		Assert.Contains("btnTreasure ImageButton: baseline_stop_24", s[0]);
		Assert.Contains("lblTracePath Label: Stop Trace", s[0]);
		Assert.Contains("lblDistTreasure Label: 10m", s[0]);
		// The XP saved for level 4 must lie from 1 to 100 and appear both on the victory panel and
		// later on the tile.
		var xp = int.Parse(phone.Read("ScoreXP4.txt"));
		Assert.InRange(xp, 1, 100);
		Assert.Contains($"lblVictXP Label: +{xp} xp", s[1]);
		Assert.Contains("borderVictMain Border", s[1]);
		Assert.Contains("lblTracePath Label: Trace Path", s[1]);
		Assert.DoesNotContain("ibtnPoint", s[1]);
		Assert.Contains($"lblXP1[4] Label: {xp}\n", s[2]);
		// Level i stays locked exactly when the XP is under 15 × (i − 6): for example, 40 XP opens
		// levels 7 and 8 and leaves 9 locked.
		for (int i = 7; i <= 20; i++)
			Assert.Equal(xp < 15 * (i - 6), s[2].Contains($"lockLevel[{i}]"));
	}

	[Fact]
	public void PointsCountOnlyInTheirOrder()
	{
		// Standing on the third point first leaves the first one 14 m away; on the first, 10 m to the second.
		var s = Screens(new PhoneScript().Play(Place(4).Concat(new[] { "swipe GridPatternMain right", SquareWalk[2], "show", SquareWalk[0], "show" }).ToArray()));

		Assert.Contains("lblDistTreasure Label: 14m", s[0]);
		Assert.Contains("lblDistTreasure Label: 10m", s[1]);
	}

	[Fact]
	public void StarPatternsGoThroughTheCentreBetweenPoints()
	{
		var phone = new PhoneScript();
		// Antenna's points lie 7.07 m north and west (p0) and north and east (p1), with the centre
		// between them, and the order due is p0, centre, p1, centre.
		string p0 = Gps(Lat + D, Lon - D * E), p1 = Gps(Lat + D, Lon + D * E), centre = Gps(Lat, Lon);
		var s = Screens(phone.Play(Place(2).Concat(new[] { "swipe GridPatternMain right", p1, "show", p0, "show", centre, "show", p1, "show", centre, "show" }).ToArray()));

		// Reaching p1 first still leaves p0 due, 14.14 m off; each later step leaves √(7.07² +
		// 7.07²) = 10 m to the next, and the final centre wins.
		Assert.Contains("lblDistTreasure Label: 14m", s[0]);
		Assert.Contains("lblDistTreasure Label: 10m", s[1]);
		Assert.Contains("lblDistTreasure Label: 10m", s[2]);
		Assert.Contains("lblDistTreasure Label: 10m", s[3]);
		Assert.Contains("borderVictMain", s[4]);
		Assert.True(phone.Has("ScoreXP2.txt"));
	}

	[Fact]
	public void FasterTracesScoreMoreXpWithinZeroToAHundred()
	{
		var phone = new PhoneScript();
		// 0.0002° north is about 22 m, past Line's 20 m point.
		string north = Gps(Lat + 0.0002, Lon);
		var fast = Screens(phone.Play(Place(1).Concat(new[] { "swipe GridPatternMain right", north, "show" }).ToArray()))[0];
		var slow = Screens(phone.Play(Place(1).Concat(new[] { "swipe GridPatternMain right", "wait 4", north, "show" }).ToArray()))[0];

		int Xp(string screen) => int.Parse(screen.Split("lblVictXP Label: +")[1].Split(" xp")[0]);
		// The slower trace scores less, and ScoreXP1 still holds the fast score after it, so a
		// lower score does not replace a saved one.
		Assert.InRange(Xp(slow), 0, Xp(fast) - 1);
		Assert.InRange(Xp(fast), 0, 100);
		Assert.Equal(Xp(fast).ToString(), phone.Read("ScoreXP1.txt"));
	}

	[Fact]
	public void CircleIsARegularTwelveSidedFigure()
	{
		// At 1200 m each side is 100 m; its corners lie 15°, 45°, 75° … round from the start.
		var phone = new PhoneScript();
		// 50 XP is over the 45 that level 9 needs, 15 × (9 − 6).
		phone.Write("ScoreXP4.txt", "50");
		var script = Place(9).Concat(new[] { "type entryDistance 1200", "swipe GridPatternMain right" }).ToList();
		double x = 0, y = 0;
		// x and y add unit steps at 15°, 45°, 75° and so on; scaled by 0.001°, twelve evenly
		// turned steps sum to zero, so the walk closes and the last fix is the start.
		for (int k = 0; k < 12; k++)
		{
			x += Math.Cos((15 + 30 * k) * Math.PI / 180);
			y += Math.Sin((15 + 30 * k) * Math.PI / 180);
			script.AddRange(new[] { Gps(Lat + y * 0.001, Lon + x * 0.001 * E), "show" });
		}
		var s = Screens(phone.Play(script.ToArray()));

		for (int k = 0; k < 11; k++) Assert.Contains("lblDistTreasure Label: 100m", s[k]);
		Assert.Contains("borderVictMain Border", s[11]);
	}

	[Fact]
	public void LevelsUnlockPerFifteenXp()
	{
		var phone = new PhoneScript();
		// 29 XP opens level 7, which needs 15, but not level 8, which needs 30; tapping 8 does
		// nothing, while 7 opens at 70 m.
		phone.Write("ScoreXP1.txt", "29");
		var s = Screens(phone.Play(Here, "wait 2", "tap btnTreasure", "show", "tap borderPath[8]", "show", "tap borderPath[7]", "show"));

		Assert.DoesNotContain("lockLevel[7]", s[0]);
		Assert.Contains("lockLevel[8]", s[0]);
		Assert.DoesNotContain("GridPatternMain", s[1]);
		Assert.Contains("entryDistance Entry: 70\n", s[2]);
	}

	[Fact]
	public void CancellingOrStoppingLeavesNoPointsAndNoXp()
	{
		var phone = new PhoneScript();
		// The sequence cancels with a left swipe, then reopens and backs out, then starts and taps
		// btnTreasure: cancelling the exit prompt keeps the trace, and agreeing stops it.
		var s = Screens(phone.Play(Place(4).Concat(new[] { "swipe GridPatternMain left", "show",
			"tap btnTreasure", "tap borderPath[4]", "back", "show",
			"tap btnTreasure", "tap borderPath[4]", "swipe GridPatternMain right", "tap btnTreasure", "show", "tap ibtnCancelExit", "show",
			"tap btnTreasure", "tap ibtnAgreeExit", "show" }).ToArray()));

		Assert.DoesNotContain("ibtnPoint", s[0]);
		Assert.DoesNotContain("GridPatternMain", s[0]);
		Assert.DoesNotContain("ibtnPoint", s[1]);
		Assert.Contains("GridExit Grid", s[2]);
		Assert.Contains("lblTracePath Label: Stop Trace", s[3]);
		Assert.DoesNotContain("GridExit", s[3]);
		Assert.Contains("lblTracePath Label: Trace Path", s[4]);
		Assert.DoesNotContain("ibtnPoint", s[4]);
		Assert.False(phone.Has("ScoreXP4.txt"));
	}
}
