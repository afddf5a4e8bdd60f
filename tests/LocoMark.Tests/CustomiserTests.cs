/*
 * Checks the customiser opened by tapping borderTrophy: it leaves the six size and colour files in
 * the data folder, shows its pickers and RGB sliders while hiding the radar screen, and keeps a
 * slider's new value. Also checks that the pattern shuffle keeps each tile's XP label with its own
 * saved score.
 */
using Xunit;
using static LocoMark.Tests.PhoneScript;

namespace LocoMark.Tests;

public class CustomiserTests
{
	[Fact]
	public void CustomiserSeedsItsFilesAndTakesOverTheScreen()
	{
		var phone = new PhoneScript();
		var output = phone.Play(Here, "wait 2", "tap borderTrophy", "wait 2", "show", "slide sldRed 100", "tap borderTrophy", "show");
		var s = Screens(output);

		for (int i = 1; i <= 6; i++)
		{
			Assert.True(phone.Has($"fileSize{i}.txt"));
			Assert.True(phone.Has($"fileColor{i}.txt"));
		}
		foreach (var shown in new[] { "CollectionSize HorizontalStackLayout", "CollectionColor VerticalStackLayout", "sldRed Slider: 0\n",
			"lblRed Label: Max :  0", "sldGreen Slider: 175", "lblGreen Label: Max :  175", "sldBlue Slider: 205", "lblBlue Label: Max :  205", "btnSave Button: Save" })
			Assert.Contains(shown, s[0]);
		foreach (var hidden in new[] { "lblLat", "lblLong", "GridAccess", "scrl1", "btnTreasure", "borderScore", "borderDistance", "borderAccuracy", "imgRotateShape" })
			Assert.DoesNotContain(hidden, s[0]);
		Assert.Contains("sldRed Slider: 100\n", s[1]);
		Assert.DoesNotContain("crash:", output);
	}

	[Fact]
	public void ShuffleKeepsEachTileOnItsOwnXp()
	{
		var phone = new PhoneScript();
		// Tile i is given 10 + i XP, so a label showing another tile's score fails the check.
		for (int i = 1; i <= 6; i++) phone.Write($"ScoreXP{i}.txt", (10 + i).ToString());
		var s = Screens(phone.Play(Here, "wait 2", "tap btnTreasure", "show", "tap borderPath[6]", "swipe GridPatternMain left", "wait 0.5", "back",
			"tap btnTreasure", "back", "tap btnTreasure", "wait 2", "show"));

		for (int i = 1; i <= 6; i++)
		{
			Assert.Contains($"imgShape[{i}] Image: shape{i}\n", s[0]);
			Assert.Contains($"lblXP1[{i}] Label: {10 + i}\n", s[1]);
		}
	}
}
