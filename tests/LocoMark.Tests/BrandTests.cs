/*
 * Runs the app on the console phone against a one-brand Firestore file and checks the output and
 * the screens printed by show, in order. The tests cover: the brand is pinned once a fix arrives,
 * selecting it shows a live distance, its details and contact links work, and a missing brand
 * document brings an error without a crash. WithBrand writes firestore.json into the phone's data
 * folder with a single Brands entry keyed by the given id.
 */
using Xunit;
using static LocoMark.Tests.PhoneScript;

namespace LocoMark.Tests;

public class BrandTests
{
	static PhoneScript WithBrand(string id = "0")
	{
		var phone = new PhoneScript();
		phone.Database = Path.Combine(phone.Data, "firestore.json");
		// The document key and the Id field both take the given id, so WithBrand("7") stores the
		// brand under 7 only.
		File.WriteAllText(phone.Database, @"{ ""Brands"": { """ + id + @""": {
			""Id"": " + id + @", ""Name"": ""Old Clock Shop"", ""Category"": ""Antiques"", ""Description"": ""Restored clocks"",
			""City"": ""Cape Town"", ""Province"": ""Western Cape"", ""Tel"": ""0211234567"", ""Email"": ""shop@example.com"",
			""Item1"": ""Wall clock"", ""Item2"": ""Carriage clock"", ""Item3"": ""Cuckoo clock"",
			""PictureUrl"": ""https://example.com/clock.jpg"", ""Path"": ""Brands/0"", ""Latitude"": -33.9229, ""Longitude"": 18.4241 } } }");
		return phone;
	}

	[Fact]
	public void BrandIsLoadedAndPinnedOnTheRadarOnceThereIsAFix()
	{
		var output = WithBrand().Play("wait 0.5", "show", Here, "wait 3", "show");
		var s = Screens(output);

		Assert.DoesNotContain("PinGrid[0]", s[0]);
		Assert.Contains("PinGrid[0] Grid", s[1]);
		Assert.Contains("brdPin[0] Border", s[1]);
		Assert.Contains("imgPin[0] CachedImage: https://example.com/clock.jpg", s[1]);
		Assert.Contains("ibtnPin[0] ImageButton", s[1]);
		Assert.DoesNotContain("alert: Error", output);
	}

	[Fact]
	public void SelectedBrandShowsItsLiveDistance()
	{
		// After Here (latitude -33.9249, as lblLat shows in the last test), the brand lies 0.002°
		// north, shown as 200 m. The second fix is 0.001° north, giving 100 m. The third sits on
		// the brand's latitude 0.001/cos(latitude) degrees east, which the cosine scaling also
		// turns into 100 m.
		var s = Screens(WithBrand().Play(Here, "wait 3", "tap ibtnPin[0]", "wait 2", "show", "gps -33.9239 18.4241", "wait 2", "show",
			FormattableString.Invariant($"gps -33.9229 {18.4241 + 0.001 / Math.Cos(-33.9229 * Math.PI / 180)}"), "wait 2", "show"));

		Assert.Contains("lblSelectedPath Label: Old Clock Shop", s[0]);
		Assert.Contains("btnDetails[0] Button: Old Clock Shop", s[0]);
		Assert.Contains("borderDist Border", s[0]);
		Assert.Contains("lblDistance Label: 200\n", s[0]);
		Assert.Contains("lblUnitIndicator Label: m\n", s[0]);
		Assert.Contains("lblDistance Label: 100\n", s[1]);
		Assert.Contains("lblDistance Label: 100\n", s[2]);
	}

	[Fact]
	public void NameStaysBesideItsPinHoweverOftenAMyPinIsSelected()
	{
		var phone = WithBrand();
		phone.Write("MyPin1.txt", "Home");
		phone.Write("MyPinLa1.txt", "-33.9239");
		phone.Write("MyPinLo1.txt", "18.4241");
		// ibtnMyPin[1] is tapped 110 times in a row, and the brand's name button must still be on
		// screen afterwards.
		var s = Screens(phone.Play(new[] { Here, "wait 3", "tap ibtnPin[0]" }.Concat(Enumerable.Repeat("tap ibtnMyPin[1]", 110)).Concat(new[] { "wait 2", "show" }).ToArray()));

		Assert.Contains("borderDistMyPin Border", s[0]);
		Assert.Contains("btnDetails[0] Button: Old Clock Shop", s[0]);
	}

	[Fact]
	public void DetailsShowEveryFieldAndClose()
	{
		// The back command must close the details just as ibtnColapseDetails does.
		var s = Screens(WithBrand().Play(Here, "wait 3", "tap ibtnPin[0]", "tap btnDetails[0]", "show", "tap ibtnColapseDetails", "show",
			"tap ibtnPin[0]", "tap btnDetails[0]", "back", "show"));

		foreach (var field in new[] { "lblName Label: Old Clock Shop", "lblCategory Label: Antiques", "lblDescription Label: Restored clocks",
			"lblCity Label: Cape Town", "lblProvince Label: Western Cape", "lbltel Label: 0211234567", "lblEmail Label: shop@example.com",
			"lblItem1 Label: Wall clock", "lblItem2 Label: Carriage clock", "lblItem3 Label: Cuckoo clock",
			"ibtnPicDetails2 ImageButton: https://example.com/clock.jpg" })
			Assert.Contains(field, s[0]);
		Assert.DoesNotContain("scrlDetails", s[1]);
		Assert.DoesNotContain("scrlDetails", s[2]);
	}

	[Fact]
	public void ContactButtonsOpenPhoneMailMapAndPicture()
	{
		var output = WithBrand().Play(Here, "wait 3", "tap ibtnPin[0]", "tap btnDetails[0]", "tap ibtnTel", "tap ibtnEmail", "tap ibtnMap", "tap ibtnPicDetails2");

		Assert.Contains("open: tel:0211234567", output);
		Assert.Contains("open: mailto:shop@example.com", output);
		// The map link is built from the brand's Latitude and Longitude fields.
		Assert.Contains("open: https://www.google.com/maps/search/?api=1&query=-33.9229,18.4241", output);
		Assert.Contains("open: https://example.com/clock.jpg", output);
	}

	[Fact]
	public void AppRunsWithoutTheBrandDocument()
	{
		var phone = WithBrand("7");
		// The line after tap CounterBtn answers the action sheet that tap opens, choosing 100m.
		var output = phone.Play(Here, "wait 3", "show", "tap CounterBtn", "100m", "show");
		var s = Screens(output);

		Assert.DoesNotContain("PinGrid", s[0]);
		Assert.Contains("lblLat Label: Latitude:\t-33.9249", s[0]);
		Assert.Contains("CounterBtn Button: Radius: 100m", s[1]);
		Assert.DoesNotContain("crash:", output);
		Assert.Contains("alert: Error | Could not load data | Okay", output);
	}
}
