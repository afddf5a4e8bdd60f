/*
 * Tests saving, showing and deleting the user's own pins. A pin in slot n is three app data files
 * holding its name, latitude and longitude, and MyPinCount.txt holds how many pins there are.
 * WithPins writes these files before the first Play, and Drop is the script that names and adds a
 * pin from the menu.
 */
using Xunit;
using static LocoMark.Tests.PhoneScript;

namespace LocoMark.Tests;

public class MyPinTests
{
	static readonly string[] OpenDropPin = { "tap borderMainMenu", "tap btnAddPinMenu" };

	/// <summary>
	/// The count written is the number of pins, not the highest slot: slots 1 and 3 give 2.
	/// </summary>
	static PhoneScript WithPins(params (int Slot, string Name, string Lat, string Lon)[] pins)
	{
		var phone = new PhoneScript();
		foreach (var pin in pins)
		{
			phone.Write($"MyPin{pin.Slot}.txt", pin.Name);
			phone.Write($"MyPinLa{pin.Slot}.txt", pin.Lat);
			phone.Write($"MyPinLo{pin.Slot}.txt", pin.Lon);
		}
		phone.Write("MyPinCount.txt", pins.Length.ToString());
		return phone;
	}

	static string[] Drop(string name) => OpenDropPin.Concat(new[] { $"type entryAddPin {name}", "tap ibtnAddAddPin" }).ToArray();

	[Fact]
	public void DroppedPinsGoIntoTheFreeSlotsAndShowOnTheRadar()
	{
		var phone = new PhoneScript();
		var output = phone.Play(new[] { Here, "wait 2" }.Concat(Drop("Home")).Concat(new[] { "wait 3", "show" }).Concat(Drop("Shop")).Concat(new[] { "wait 3", "show" }).ToArray());
		var s = Screens(output);

		// Counting the split pieces minus one gives the number of success alerts, one per drop.
		Assert.Equal(2, output.Split("alert:  | Pin Successfully Added | Okay").Length - 1);
		Assert.Equal("Home", phone.Read("MyPin1.txt"));
		Assert.Equal("-33.9249", phone.Read("MyPinLa1.txt"));
		Assert.Equal("18.4241", phone.Read("MyPinLo1.txt"));
		Assert.Equal("Shop", phone.Read("MyPin2.txt"));
		Assert.Equal("2", phone.Read("MyPinCount.txt"));
		// Five slots start free, so the label goes from 5 to 4 to 3 as the first two fill.
		Assert.Contains("lblMyPinLeft Label: 4 x ", s[0]);
		Assert.Contains("ibtnMyPin[1] ImageButton", s[0]);
		Assert.Contains("lblMyPinLeft Label: 3 x ", s[1]);
		Assert.Contains("ibtnMyPin[2] ImageButton", s[1]);
	}

	[Fact]
	public void PinsLeftCountAgreesWithThePinsOnTheRadarAtEveryTick()
	{
		// Twenty shows 0.1 s apart follow the drop; every screen that already has the new pin's
		// icon must read 4, so the icon and the count change together.
		var s = Screens(new PhoneScript().Play(new[] { Here, "wait 2" }.Concat(Drop("Home"))
			.Concat(Enumerable.Repeat(new[] { "wait 0.1", "show" }, 20).SelectMany(x => x)).ToArray()));

		Assert.Contains(s, screen => screen.Contains("ibtnMyPin[1]"));
		Assert.All(s.Where(screen => screen.Contains("ibtnMyPin[1]")), screen => Assert.Contains("lblMyPinLeft Label: 4 x ", screen));
	}

	[Fact]
	public void NothingIsSavedOnCancelWithoutANameOrWithoutGps()
	{
		var phone = new PhoneScript();
		// Three tries that must save nothing: cancel with a name, add with an empty name, and add
		// with a name after the GPS is lost.
		var output = phone.Play(new[] { Here, "wait 2" }
			.Concat(OpenDropPin).Concat(new[] { "type entryAddPin Home", "tap ibtnCancelAddPin", "show" })
			.Concat(Drop(""))
			.Concat(new[] { "gps off", "wait 2" }).Concat(Drop("Home")).ToArray());

		Assert.DoesNotContain("GridAddPin", Screens(output)[0]);
		Assert.Contains("alert: GPS Error | Location Not Found | Okay", output);
		Assert.DoesNotContain("Pin Successfully Added", output);
		Assert.False(phone.Has("MyPin1.txt"));
	}

	[Fact]
	public void AFullStorageTakesNoSixthPin()
	{
		// With all five slots full the sixth drop is refused, and neither the count nor slot 1
		// changes.
		var phone = WithPins((1, "A", "1", "1"), (2, "B", "2", "2"), (3, "C", "3", "3"), (4, "D", "4", "4"), (5, "E", "5", "5"));
		var output = phone.Play(new[] { Here, "wait 2" }.Concat(Drop("F")).ToArray());

		Assert.Contains("alert: Full Storage | Delete Pin To Add Pin. | Okay", output);
		Assert.Equal("5", phone.Read("MyPinCount.txt"));
		Assert.Equal("A", phone.Read("MyPin1.txt"));
	}

	[Fact]
	public void SelectedPinShowsItsLiveDistance()
	{
		// The fix starts 0.001° north of the pin, then 0.002° north, then 0.002° of ground due
		// east, which is that many degrees of longitude divided by the cosine of the latitude, so
		// the last two readings both give 200. Invariant formatting keeps a decimal point in the
		// command.
		var s = Screens(WithPins((1, "Home", "-33.9249", "18.4241")).Play(
			"gps -33.9239 18.4241", "wait 2", "tap ibtnMyPin[1]", "wait 2", "show", "gps -33.9229 18.4241", "wait 2", "show",
			FormattableString.Invariant($"gps -33.9249 {18.4241 + 0.002 / Math.Cos(-33.9249 * Math.PI / 180)}"), "wait 2", "show"));

		Assert.Contains("borderDistMyPin Border", s[0]);
		Assert.Contains("lblMyPin Label: Home", s[0]);
		Assert.Contains("LaMyPin Label: -33.9249", s[0]);
		Assert.Contains("LoMyPin Label: 18.4241", s[0]);
		Assert.Contains("lblDistMyPin Label: 100\n", s[0]);
		Assert.Contains("lblUnitIndiMyPin Label: m\n", s[0]);
		Assert.Contains("lblDistMyPin Label: 200\n", s[1]);
		Assert.Contains("lblDistMyPin Label: 200\n", s[2]);
	}

	[Fact]
	public void SelectedPinOpensInMaps()
	{
		// The second pin is the one selected, so its coordinates go into the maps query.
		var output = WithPins((1, "Home", "-33.9", "18.4"), (2, "Shop", "-33.9249", "18.4242")).Play(Here, "wait 2", "tap ibtnMyPin[2]", "tap ibtnMapMyPin");

		Assert.Contains("open: https://www.google.com/maps/search/?api=1&query=-33.9249,18.4242", output);
	}

	[Fact]
	public void ListShowsEachSavedPinFromTheBarAndTheMenu()
	{
		var output = WithPins((1, "Home", "-33.9249", "18.4241"), (3, "Shop", "-33.9239", "18.4241")).Play(
			Here, "wait 2", "tap borderMyPin", "show", "tap ibtnMapMyList[3]", "back", "show", "tap borderMainMenu", "tap btnMyListMenu", "show");
		var s = Screens(output);

		Assert.Contains("brdMyList Border", s[0]);
		Assert.Contains("lblMyList[1] Label: Home", s[0]);
		Assert.Contains("LaMyList[1] Label: -33.9249", s[0]);
		// Each row's longitude carries the distance from the fix after a bullet: 0m for the pin at
		// Here and 100m for the one 0.001° north.
		Assert.Contains("LoMyList[1] Label: 18.4241  •  0m", s[0]);
		Assert.Contains("lblMyList[3] Label: Shop", s[0]);
		Assert.Contains("LoMyList[3] Label: 18.4241  •  100m", s[0]);
		// Slot 2 is empty, so the list has no row for it.
		Assert.DoesNotContain("GridMyList[2]", s[0]);
		Assert.Contains("open: https://www.google.com/maps/search/?api=1&query=-33.9239,18.4241", output);
		Assert.DoesNotContain("brdMyList", s[1]);
		Assert.Contains("lblMyList[3] Label: Shop", s[2]);
	}

	[Fact]
	public void DeleteAsksFirstAndFreesTheSlot()
	{
		var phone = WithPins((1, "Home", "-33.9249", "18.4241"), (2, "Shop", "-33.9239", "18.4241"));
		// No keeps the pin selected; Yes deletes it, and the next drop takes the freed slot 1 at
		// the Here fix, bringing the count back to 2.
		var output = phone.Play(new[] { Here, "wait 2", "tap ibtnMyPin[1]", "tap ibtnDeleteMyPin", "No" }
			.Concat(new[] { "show", "tap ibtnDeleteMyPin", "Yes", "show" }).Concat(Drop("Park")).ToArray());
		var s = Screens(output);

		Assert.Contains("alert: Delete Pin | Are you sure? | Yes / No", output);
		Assert.Contains("lblMyPin Label: Home", s[0]);
		Assert.Contains("alert:  | Pin Deleted Successfully | Okay", output);
		Assert.DoesNotContain("borderDistMyPin", s[1]);
		Assert.Equal("Park", phone.Read("MyPin1.txt"));
		Assert.Equal("-33.9249", phone.Read("MyPinLa1.txt"));
		Assert.Equal("2", phone.Read("MyPinCount.txt"));

		// After a restart, deleting slot 2 from the list removes all three of its files and lowers
		// the count to 1.
		phone.Play(Here, "wait 2", "tap borderMyPin", "tap ibtnDeleteMyList[2]", "Yes");
		Assert.False(phone.Has("MyPin2.txt"));
		Assert.False(phone.Has("MyPinLa2.txt"));
		Assert.False(phone.Has("MyPinLo2.txt"));
		Assert.Equal("1", phone.Read("MyPinCount.txt"));
	}
}
