/*
 * Runs a radar-style location screen for a map page. Two long-running loops share state while
 * `found` is true: AnimRadar redraws rotation, pattern pulsing and the treasure button's border
 * colour every 20 ms, and FunGPS polls the device position every 500 ms, placing brand pins and up
 * to five saved pins around the user and refreshing the distance labels. A saved pin is three text
 * files in app data (name, latitude, longitude). IbtnAddAddPin_Clicked writes the first free slot,
 * FunGPS reads the slots back into myPinLa, myPinLo and MyPinName on every tick, and the map-list
 * buttons open those coordinates. TreasureClicked rotates the pattern point buttons and their
 * per-tile arrays by one place and reassigns shapes, colours and sizes. ScaleClicked and
 * DropPinClicked set flagPage to 1 or 2 to open their panels, and the closing handlers set it back
 * to 0.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Maps;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
using Microsoft.Maui.Devices;
using LocoMark.Models;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Layouts;
using System.Security.Cryptography;
using System.IO;
using System.Text.Json;
using System.Timers;
using FFImageLoading.Maui;
using Google.Cloud.Firestore;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Platform;
using LocoMark.Classes;
using Microsoft.Maui.ApplicationModel.Communication;
using Location = Microsoft.Maui.Devices.Sensors.Location;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Dispatching;

namespace LocoMark
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Opens a maps search at saved slot 1's coordinates. These are whatever FunGPS last
        /// loaded, so an empty slot sends its 5000 placeholder, possibly shifted by FunGPS's
        /// 180/360 adjustment. Any launcher exception is swallowed, so a failed launch does nothing
        /// visible.
        /// </summary>
        private async void IbtnMapMyList1_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Launcher.OpenAsync($"https://www.google.com/maps/search/?api=1&query={myPinLa[1]},{myPinLo[1]}");
            }
            catch { }
        }
        /// <summary>
        /// Same as the slot 1 handler, for saved slot 2.
        /// </summary>
        private async void IbtnMapMyList2_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Launcher.OpenAsync($"https://www.google.com/maps/search/?api=1&query={myPinLa[2]},{myPinLo[2]}");
            }
            catch { }
        }
        /// <summary>
        /// Same as the slot 1 handler, for saved slot 3.
        /// </summary>
        private async void IbtnMapMyList3_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Launcher.OpenAsync($"https://www.google.com/maps/search/?api=1&query={myPinLa[3]},{myPinLo[3]}");
            }
            catch { }
        }
        /// <summary>
        /// Same as the slot 1 handler, for saved slot 4.
        /// </summary>
        private async void IbtnMapMyList4_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Launcher.OpenAsync($"https://www.google.com/maps/search/?api=1&query={myPinLa[4]},{myPinLo[4]}");
            }
            catch { }
        }
        /// <summary>
        /// Same as the slot 1 handler, for saved slot 5.
        /// </summary>
        private async void IbtnMapMyList5_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Launcher.OpenAsync($"https://www.google.com/maps/search/?api=1&query={myPinLa[5]},{myPinLo[5]}");
            }
            catch { }
        }
        /// <summary>
        /// Builds a tel: URI from the text in lbltel and hands it to the platform launcher. A
        /// failure, including a malformed URI from unexpected label text, is caught and ignored.
        /// </summary>
        private async void IbtnTel_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Launcher.OpenAsync(new Uri("tel:" + lbltel.Text));
            }
            catch { }
        }
        /// <summary>
        /// Opens the pattern panel and reshuffles the pattern tiles, unless a pattern run is active
        /// (flagPathStart 2). In that case the click acts as an exit and nothing else runs. The
        /// shuffle happens only while the main page is showing (flagPage 0) and flagPath is not 1.
        /// The ScoreXP paths are rebuilt on every click that reaches the end of the try block.
        /// </summary>
        public async void TreasureClicked(object sender, EventArgs args)
        {
            try
            {
                if (flagPathStart == 2) { ExitClicked(sender, args); return; }
                // Undoes the off-screen placement and shrunken scale used to hide the panel, then
                // enables it once the 250 ms grow animation has finished.
                borderPathMain.TranslationX = 0;
                await borderPathMain.ScaleTo(1, 250);
                borderPathMain.IsEnabled = true;

                if (found == true)
                {
                    // Records where the user stood when the tiles were assigned.
                    startAssignLocation = location;

                    // Refreshes images for tiles 1 to 6 with a direct mapping: value v shows
                    // imgUrl[v]. Values outside 0 to 6 leave the image unchanged. The shuffle pass
                    // below maps differently (5 shows imgUrl[0], 0 shows imgUrl[1], and so on), so
                    // a value of 5 shows imgUrl[5] here but imgUrl[0] after a shuffle.
                    for (int x = 1; x < 7; x++)
                    {
                        switch (imgShapeRandom[x])
                        {
                            case 0:
                                imgShape[x].Source = imgUrl[0];
                                break;

                            case 1:
                                imgShape[x].Source = imgUrl[1];
                                break;

                            case 2:
                                imgShape[x].Source = imgUrl[2];
                                break;

                            case 3:
                                imgShape[x].Source = imgUrl[3];
                                break;

                            case 4:
                                imgShape[x].Source = imgUrl[4];
                                break;

                            case 5:
                                imgShape[x].Source = imgUrl[5];
                                break;

                            case 6:
                                imgShape[x].Source = imgUrl[6];
                                break;
                        }
                    }
                }//shuffle
                await Task.Delay(0);
                if (flagPage == 0 && flagPath != 1)
                {
                    btnFindMe.BorderColor = findMeBorderColor;

                    // Clears the run state, so AnimRadar stops rotating the shape and pulsing
                    // points, because it does both only while flagPathStart is 2.
                    flagPathStart = 0;

                    // Brings the last point back to scale 1. AnimRadar may have left it anywhere
                    // between 1 and 1.5 while pulsing it.
                    await ibtnPoint[(int)ImagesPerPattern - 1].ScaleTo(1, 5);

                    // Rotates the point buttons right by one: with ImagesPerPattern 4, [A, B, C,
                    // D] becomes [D, A, B, C]. Index 0 is filled last so the saved last element is
                    // not lost.
                    var lastPoint = ibtnPoint[(int)ImagesPerPattern - 1];
                    for (int i = (int)ImagesPerPattern - 1; i > 0; i--)
                    {
                        ibtnPoint[i] = ibtnPoint[i - 1];
                    }
                    ibtnPoint[0] = lastPoint;

                    // Point buttons are 0-based, but the per-tile arrays (flagXP, imgShapeRandom,
                    // imgShape, trX, trY) are 1-based, hence x + 1 throughout.
                    for (int x = 0; x < ImagesPerPattern; x++)
                    {
                        var ibtn = ibtnPoint[x];

                        flagXP[x + 1] = 0;

                        // rnd.Next(0, 7) yields 0 to 6 inclusive because the upper bound is
                        // exclusive. With randomness off, every tile gets 5, which the switch
                        // below maps to imgUrl[0].
                        if (cntRandom == true)
                        {
                            imgShapeRandom[x + 1] = rnd.Next(0, 7);
                        }
                        else if (cntRandom == false)
                        {
                            imgShapeRandom[x + 1] = 5;
                        }

                        switch (imgShapeRandom[x + 1])
                        {
                            case 5:
                                imgShape[x + 1].Source = imgUrl[0];
                                break;

                            case 0:
                                imgShape[x + 1].Source = imgUrl[1];
                                break;

                            case 1:
                                imgShape[x + 1].Source = imgUrl[2];
                                break;

                            case 2:
                                imgShape[x + 1].Source = imgUrl[3];
                                break;

                            case 3:
                                imgShape[x + 1].Source = imgUrl[4];
                                break;

                            case 4:
                                imgShape[x + 1].Source = imgUrl[5];
                                break;

                            case 6:
                                imgShape[x + 1].Source = imgUrl[6];
                                break;
                        }

                        // greenCal and blueCal come from the colour sliders (see ScaleClicked).
                        // For example, with shapeColor 0 and greenCal 100, the tile background is
                        // (0, 105, 0) and startColor is (255, 105, 0). Settings 1 and 2 produce
                        // identical colours. Any other value leaves both colours as they were.
                        switch (shapeColor)
                        {
                            case 0:
                                imgShape[x + 1].BackgroundColor = Color.FromRgb(0, 255 - greenCal - 50, 0);
                                startColor = Color.FromRgb(255, 255 - greenCal - 50, 0);
                                break;
                            case 1:
                                imgShape[x + 1].BackgroundColor = Color.FromRgb(greenCal + 50, 255, blueCal + 50);
                                startColor = Color.FromRgb(greenCal + 50, 255, blueCal + 50);
                                break;
                            case 2:
                                imgShape[x + 1].BackgroundColor = Color.FromRgb(greenCal + 50, 255, blueCal + 50);
                                startColor = Color.FromRgb(greenCal + 50, 255, blueCal + 50);
                                break;
                        }

                        // Positions come from the precomputed 1-based trX/trY tables. The buttons
                        // have already been rotated, so each slot position now holds the previous
                        // neighbour's button.
                        ibtn.TranslationX = trX[x + 1];
                        ibtn.TranslationY = trY[x + 1];

                        // Size setting 0, 1 or 2 gives scale 1, 0.5 or 1.5. Any other value keeps
                        // the current scale.
                        switch (shapeSize)
                        {
                            case 0:
                                ibtn.Scale = 1;
                                break;
                            case 1:
                                ibtn.Scale = 0.5;
                                break;
                            case 2:
                                ibtn.Scale = 1.5;
                                break;
                        }
                    }

                    // Saves the last 1-based entry of each per-tile array before the shift below
                    // overwrites it. It is written into slot 1 afterwards, mirroring the button
                    // rotation so each point keeps its own data.
                    var lastFileXP = fileXP[(int)ImagesPerPattern];
                    var lastFlagXP = flagXP[(int)ImagesPerPattern];

                    var lastImgRandom = imgRandom[(int)ImagesPerPattern];
                    var lastShapeScale = shapeScale[(int)ImagesPerPattern];
                    var lastShapeColorRadius = shapeColorRadius[(int)ImagesPerPattern];

                    var lastLocation = Location[(int)ImagesPerPattern];
                    var lastStartLocation = startLocationArray[(int)ImagesPerPattern];

                    // Walks downward so every [i] is copied into [i + 1] before [i] itself is
                    // overwritten. With ImagesPerPattern 4, slots 1 to 4 holding [a, b, c, d] end
                    // as [d, a, b, c] once slot 1 receives the saved value.
                    for (int i = (int)ImagesPerPattern - 1; i > 0; i--)
                    {
                        fileXP[i + 1] = fileXP[i];
                        flagXP[i + 1] = flagXP[i];
                        imgRandom[i + 1] = imgRandom[i];
                        shapeScale[i + 1] = shapeScale[i];
                        shapeColorRadius[i + 1] = shapeColorRadius[i];


                        Location[i + 1] = Location[i];
                        startLocationArray[i + 1] = startLocationArray[i];
                    }
                    // Regenerates a fresh 13-slot jagged array whenever multiply or reverse mode
                    // is on. Slots 1 to numPolygon each get a 3×3 grid of random integers from
                    // -360 to -1, and slot 0 stays null. A numPolygon above 12 would throw, and
                    // the outer catch would end the handler quietly. num is left equal to
                    // numPolygon.
                    if (shapeMultiply == true || shapeReverse == true)
                    {
                        rndPolygon = new int[13][,];
                        for (int x = 1; x <= numPolygon; x++)
                        {
                            num = x;
                            rndPolygon[x] = new int[3, 3];
                            for (int j = 0; j < 3; j++)
                            {
                                for (int i2 = 0; i2 < 3; i2++)
                                {
                                    rndPolygon[x][j, i2] = rnd.Next(-360, 0);
                                }
                            }
                        }
                    }

                    // Completes the rotation: the values saved from the last slot move to slot 1.
                    fileXP[1] = lastFileXP;
                    flagXP[1] = lastFlagXP;
                    imgRandom[1] = lastImgRandom;
                    shapeScale[1] = lastShapeScale;
                    shapeColorRadius[1] = lastShapeColorRadius;
                    Location[1] = lastLocation;
                    startLocationArray[1] = lastStartLocation;
                }

                //the shuffle moves fileXP with the points: each tile keeps its own ScoreXP file
                for (int x = 1; x < 21; x++)
                {
                    // Whatever the shift above did, this sets fileXP[x] back to the file numbered
                    // x for all 20 tiles, so FunGPS reads tile x's accuracy from ScoreXP{x}.txt.
                    fileXP[x] = Path.Combine(FileSystem.AppDataDirectory, $"ScoreXP{x}.txt");
                }
            }
            catch { }
        }
        /// <summary>
        /// Runs until `found` becomes false and returns it. On each 20 ms pass it turns the radar,
        /// spins and pulses the pattern during a run, and cycles the treasure button border. The
        /// rotations are zeroed first so a restarted loop begins from a known pose. Any exception
        /// ends the loop silently.
        /// </summary>
        private async Task<bool> AnimRadar()
        {
            imgRadar.Rotation = 0;
            imgRotateShape.RotationX = 0;
            imgRotateShape.RotationY = 0;

            try
            {

                while (found == true)
                {
                    // Turns one degree per pass, so a full sweep takes 360 passes, at least 7.2 s
                    // at the 20 ms delay plus frame time.
                    if (imgRadar.Rotation >= 360)
                    {
                        imgRadar.Rotation = 0;
                    }

                    imgRadar.Rotation += 1;

                    // The rotating shape is animated only during a pattern run. RotationY sweeps
                    // -90 to 90 and wraps back, while RotationX climbs 0 to 360 and wraps.
                    if (flagPathStart == 2)
                    {
                        if (imgRotateShape.RotationY > 89)
                        {
                            imgRotateShape.RotationY = -90;
                        }
                        imgRotateShape.RotationY += 1;

                        if (imgRotateShape.RotationX > 359)
                        {
                            imgRotateShape.RotationX = 0;
                        }
                        imgRotateShape.RotationX += 1;
                        //rotating pattern effect

                        if (SelectedPattern == 2 || SelectedPattern == 10 || SelectedPattern == 11 || SelectedPattern == 12 || SelectedPattern == 13 || SelectedPattern == 14 || SelectedPattern == 15 || SelectedPattern == 16)
                        {
                            // These patterns alternate by flagEven parity: even pulses the last
                            // point, odd pulses the point at scoreCount / 2 (integer division, so
                            // scoreCount 5 gives index 2). A pulse adds 0.05 per pass and snaps
                            // back to 1 at 1.5, about ten passes or 200 ms per beat.
                            if (flagEven % 2 == 0)
                            {
                                if (ibtnPoint[(int)ImagesPerPattern - 1].Scale >= 1.5)
                                {
                                    ibtnPoint[(int)ImagesPerPattern - 1].Scale = 1;
                                }
                                ibtnPoint[(int)ImagesPerPattern - 1].Scale += 0.05;
                            }
                            else if (flagEven % 2 == 1)
                            {
                                if (ibtnPoint[scoreCount / 2].Scale >= 1.5)
                                {
                                    ibtnPoint[scoreCount / 2].Scale = 1;
                                }
                                ibtnPoint[scoreCount / 2].Scale += 0.05;
                            }
                        }
                        else if (SelectedPattern == 1 || SelectedPattern == 3 || SelectedPattern == 4 || SelectedPattern == 5 || SelectedPattern == 6 || SelectedPattern == 7 || SelectedPattern == 8 || SelectedPattern == 9 || SelectedPattern == 17 || SelectedPattern == 18 || SelectedPattern == 19 || SelectedPattern == 20)
                        {
                            // The other listed patterns pulse the point at index scoreCount.
                            // Pattern numbers in neither list get no pulse.
                            if (ibtnPoint[scoreCount].Scale >= 1.5)
                            {
                                ibtnPoint[scoreCount].Scale = 1;
                            }
                            ibtnPoint[scoreCount].Scale += 0.05;
                        }
                    }//pattern shape animation
                    // Ping-pongs green and blue between 175 and 255 in opposite directions. For
                    // example, from green 175 and blue 255 with flagClolor 0, it takes 80 passes
                    // to reach green 255 and blue 175, where the flag flips and the colours run
                    // back. The clamps keep both channels in range if the starting values are not
                    // in step.
                    if (location != null)
                    {
                        if (greenAnim == 255 && blueAnim == 175)
                        {
                            flagClolor = 1;
                        }
                        else if (blueAnim == 255 && greenAnim == 175)
                        {
                            flagClolor = 0;
                        }

                        if (flagClolor == 0)
                        {
                            greenAnim += 1;
                            blueAnim -= 1;
                        }
                        else if (flagClolor == 1)
                        {
                            greenAnim -= 1;
                            blueAnim += 1;
                        }

                        if (greenAnim > 255)
                        {
                            greenAnim = 255;
                        }
                        if (blueAnim < 175)
                        {
                            blueAnim = 175;
                        }
                        if (blueAnim > 255)
                        {
                            blueAnim = 255;
                        }
                        if (greenAnim < 175)
                        {
                            greenAnim = 175;
                        }

                        btnTreasure.BorderColor = Color.FromRgb(0, greenAnim, blueAnim);
                    }
                    await Task.Delay(20);
                }
            }
            catch { }
            return found;
        }//main effect animations, colors, shape pattern
        /// <summary>
        /// Runs every 500 ms until `found` becomes false. Each tick resizes the tiles and colours
        /// them by saved accuracy, obtains a location, and projects brand pins and saved pins onto
        /// the radar relative to the user. Any exception leaves the loop for the retry logic in the
        /// catch block.
        /// </summary>
        private async Task<bool> FunGPS()
        {
            try
            {
                while (found == true)
                {
                    // Keeps all 20 tile borders square with the first tile's width and insets the
                    // images by 50.
                    for (int x = 1; x < 21; x++)
                    {
                        borderPath[x].HeightRequest = borderPath[1].Width;
                        imgShape[x].HeightRequest = borderPath[1].Width - 50;
                        imgShape[x].WidthRequest = borderPath[1].Width - 50;

                        // A readable score colours the border from red to green: red = (100 −
                        // score) × 2.55 and green = score × 2.55, at half alpha. For example, a
                        // score of 80 gives red 51 and green 204. A file that exists but does not
                        // parse leaves the border unchanged, and a missing file removes the
                        // border.
                        if (File.Exists(fileXP[x]) && double.TryParse(File.ReadAllText(fileXP[x]), out double savedXP))
                        {
                            lblXP1[x].Text = File.ReadAllText(fileXP[x]);
                            borderPath[x].StrokeThickness = 2;
                            borderPath[x].Stroke = Color.FromRgba((int)((100d - savedXP) * 0.01 * 255d), (int)(savedXP * 0.01 * 255d), 0, 127);
                        }
                        else if (!File.Exists(fileXP[x]))
                        {
                            borderPath[x].StrokeThickness = 0;
                        }
                    }//accuracy levels
                    sldZoom1.WidthRequest = this.Width;

                    // Without a fix, this shows the error text and recounts free pin slots from
                    // the name files alone. It zooms the map out to a world view at 0,0 and moves
                    // brand pins 20000 units off-screen. It then takes the location service's
                    // cached value, and if that is non-null the block below runs in this same
                    // tick.
                    if (location == null)
                    {
                        lblLat.Text = "GPS Not Found. Check location services";
                        lblLong.Text = "Could not load data. Reconnecting..";

                        flagRemain = 5;
                        for (int x = 1; x < 6; x++)
                        {
                            if (File.Exists(fileMyPin[x]))
                            {
                                flagRemain--;
                            }
                        }
                        lblMyPinLeft.Text = flagRemain.ToString() + " x ";

                        map.MoveToRegion(MapSpan.FromCenterAndRadius(new Location(0, 0), Distance.FromKilometers(15000)));

                        if (flagDatabase == 1)
                        {
                            foreach (var item in BrandList)
                            {
                                PinGrid[item.Id].TranslationY = 20000;
                                PinGrid[item.Id].TranslationX = 20000;
                            }
                        }

                        location = _locatonServices.location;
                    }//connection error
                    if (location != null)
                    {
                        // Asks for a fresh high-accuracy reading with a 500 ms timeout. Any
                        // exception it raises ends the loop through the catch block.
                        location = await Geolocation.GetLocationAsync(new GeolocationRequest
                        {
                            DesiredAccuracy = GeolocationAccuracy.High,
                            Timeout = TimeSpan.FromMilliseconds(500)
                        });
                        // A successful reading resets the retry budget the catch block uses.
                        connectionCounter = 0;

                        map.MoveToRegion(MapSpan.FromCenterAndRadius(location, Distance.FromKilometers(mapRadius)));

                        lblLat.Text = "Latitude:\t" + Math.Round(location.Latitude, 9);
                        lblLong.Text = "Longitude:\t" + Math.Round(location.Longitude, 9);

                        // Brand pins are placed only after the database has loaded (flagDatabase
                        // 1). The coordinate adjustments below write to the BrandList items
                        // themselves, so they carry over to later ticks.
                        if (flagDatabase == 1)
                        {
                            foreach (var item in BrandList)
                            {
                                if (location.Latitude - item.Latitude >= 90)
                                {
                                    item.Latitude = item.Latitude - 180;
                                }
                                if (location.Longitude - item.Longitude >= 180)
                                {
                                    item.Longitude = item.Longitude - 360;
                                }
                                if (location.Latitude - item.Latitude <= -90)
                                {
                                    item.Latitude = item.Latitude + 180;
                                }
                                if (location.Longitude - item.Longitude <= -180)
                                {
                                    item.Longitude = item.Longitude + 360;
                                }

                                // Projects the degree offset to pixels: latitude scales by
                                // width/180 × 0.5 and is negated so north is up, and longitude
                                // scales by width/360 × LongitudeScale, both times radiusCalc. For
                                // example, with width 400 and radiusCalc 1000, a pin 0.01° north
                                // sits at about −11.1 − 24 = −35.1. The −24 lifts the pin graphic
                                // above its point.
                                PinGrid[item.Id].TranslationY = (((MainGrid.Width * item.Latitude / 180) - (MainGrid.Width * location.Latitude / 180)) * 0.5 * -radiusCalc) - 24;
                                PinGrid[item.Id].TranslationX = ((MainGrid.Width * item.Longitude / 360) - (MainGrid.Width * location.Longitude / 360)) * radiusCalc * LongitudeScale;

                                // Pins inside one grid width shrink with distance to 1 − 0.5 × d /
                                // width, so d = width/2 gives 0.75, while farther pins collapse to
                                // 0.01. The distance includes the −24 offset. Each ScaleTo is
                                // awaited for 250 ms, so a tick lasts at least 250 ms per in-range
                                // pin plus the 500 ms delay.
                                if (Math.Sqrt(PinGrid[item.Id].TranslationY * PinGrid[item.Id].TranslationY + PinGrid[item.Id].TranslationX * PinGrid[item.Id].TranslationX) <= MainGrid.Width)
                                {
                                    await PinGrid[item.Id].ScaleTo(
                                    1 - ((0.5 * (Math.Sqrt(PinGrid[item.Id].TranslationY * PinGrid[item.Id].TranslationY + PinGrid[item.Id].TranslationX * PinGrid[item.Id].TranslationX) / MainGrid.Width))), 250);
                                }
                                if (Math.Sqrt(PinGrid[item.Id].TranslationY * PinGrid[item.Id].TranslationY + PinGrid[item.Id].TranslationX * PinGrid[item.Id].TranslationX) > MainGrid.Width)
                                {
                                    PinGrid[item.Id].Scale = 0.01;
                                }
                                // The details button shares the pin's X but uses pinLimiter
                                // instead of −24 as its vertical offset.
                                btnDetails[item.Id].TranslationY = (((MainGrid.Width * item.Latitude / 180) - (MainGrid.Width * location.Latitude / 180)) * 0.5 * -radiusCalc) + pinLimiter;
                                btnDetails[item.Id].TranslationX = ((MainGrid.Width * item.Longitude / 360) - (MainGrid.Width * location.Longitude / 360)) * radiusCalc * LongitudeScale;

                            }

                            // Distance to the target point latDist/longDist is a flat Euclidean
                            // distance in degrees, with longitude scaled by LongitudeScale, then
                            // multiplied by distTypeMultiplier × 100. For example, a 0.01°
                            // latitude difference with multiplier 1 gives 1.0.
                            distance = Math.Sqrt((latDist - location.Latitude) * (latDist - location.Latitude) + (longDist - location.Longitude) * (longDist - location.Longitude) * LongitudeScale * LongitudeScale) * distTypeMultiplier * 100;

                            // These are independent ifs, not else-ifs, so the last matching tier
                            // wins. For example, 123.456 passes >1, ≥10 and ≥100 and shows
                            // "123.5". Values up to 1 are converted to the small unit. Above 3000
                            // the label shows "--".
                            if (distance <= 1)
                            {
                                lblDistance.Text = Math.Round(distance * 1000 / distTypeMultiplier * distTypeSmallMultiplier).ToString();
                                lblUnitIndicator.Text = distTypeSmall;
                            }
                            if (distance > 1)
                            {
                                lblDistance.Text = Math.Round(distance, 3).ToString();
                                lblUnitIndicator.Text = distType;
                            }
                            if (distance >= 10)
                            {
                                lblDistance.Text = Math.Round(distance, 2).ToString();
                                lblUnitIndicator.Text = distType;
                            }
                            if (distance >= 100)
                            {
                                lblDistance.Text = Math.Round(distance, 1).ToString();
                                lblUnitIndicator.Text = distType;
                            }
                            if (distance >= 1000)
                            {
                                lblDistance.Text = Math.Round(distance).ToString();
                                lblUnitIndicator.Text = distType;
                            }
                            if (distance > 3000)
                            {
                                lblDistance.Text = ("--");
                                lblUnitIndicator.Text = distType;
                            }
                        }

                        // Every tick resets all five slots to the 5000 placeholder and an empty
                        // name before reloading from disk. A deleted slot therefore drops out on
                        // the next tick, and flagRemain counts down once per slot that loads.
                        flagRemain = 5;
                        for (int x = 1; x < 6; x++)
                        {
                            myPinLa[x] = 5000d;
                            myPinLo[x] = 5000d;

                            MyPinName[x] = "";

                            if (File.Exists(fileMyPin[x]))
                            {
                                // A name file without both coordinate files counts as a broken
                                // slot. All three files are deleted so the slot becomes free again
                                // for IbtnAddAddPin_Clicked. Coordinate text that fails to parse
                                // throws and ends the loop through the catch block.
                                if (!File.Exists(fileMyPinLa[x]) || !File.Exists(fileMyPinLo[x]))
                                {
                                    File.Delete(fileMyPin[x]);
                                    File.Delete(fileMyPinLo[x]);
                                    File.Delete(fileMyPinLa[x]);
                                }
                                else
                                {
                                    myPinLa[x] = double.Parse(File.ReadAllText(fileMyPinLa[x]));

                                    myPinLo[x] = double.Parse(File.ReadAllText(fileMyPinLo[x]));

                                    MyPinName[x] = File.ReadAllText(fileMyPin[x]);

                                    flagRemain--;
                                }
                            }

                            // Same adjustment as for brand pins, but applied to the freshly loaded
                            // copies, so nothing is written back to the files.
                            if (location.Latitude - myPinLa[x] >= 90)
                            {
                                myPinLa[x] = myPinLa[x] - 180;
                            }
                            if (location.Longitude - myPinLo[x] >= 180)
                            {
                                myPinLo[x] = myPinLo[x] - 360;
                            }
                            if (location.Latitude - myPinLa[x] <= -90)
                            {
                                myPinLa[x] = myPinLa[x] + 180;
                            }
                            if (location.Longitude - myPinLo[x] <= -180)
                            {
                                myPinLo[x] = myPinLo[x] + 360;
                            }

                            // Same projection and −24 lift as the brand pins above.
                            ibtnMyPin[x].TranslationY = (((MainGrid.Width * myPinLa[x] / 180) - (MainGrid.Width * location.Latitude / 180)) * 0.5 * -radiusCalc) - 24;
                            ibtnMyPin[x].TranslationX = ((MainGrid.Width * myPinLo[x] / 360) - (MainGrid.Width * location.Longitude / 360)) * radiusCalc * LongitudeScale;

                            // Scale and opacity both fall to 1 − 0.5 × d / width within one grid
                            // width. Beyond that the pin is shrunk to 0.01 and made fully
                            // transparent.
                            if (Math.Sqrt(ibtnMyPin[x].TranslationY * ibtnMyPin[x].TranslationY + ibtnMyPin[x].TranslationX * ibtnMyPin[x].TranslationX) <= MainGrid.Width)
                            {
                                ibtnMyPin[x].Scale = 1 - (0.5 * (Math.Sqrt(Math.Pow(ibtnMyPin[x].TranslationY, 2) + Math.Pow(ibtnMyPin[x].TranslationX, 2)) / MainGrid.Width));
                                ibtnMyPin[x].Opacity = 1 - (0.5 * (Math.Sqrt(Math.Pow(ibtnMyPin[x].TranslationY, 2) + Math.Pow(ibtnMyPin[x].TranslationX, 2)) / MainGrid.Width));
                            }

                            if (Math.Sqrt(ibtnMyPin[x].TranslationY * ibtnMyPin[x].TranslationY + ibtnMyPin[x].TranslationX * ibtnMyPin[x].TranslationX) > MainGrid.Width)

                            {
                                ibtnMyPin[x].Scale = 0.01;
                                ibtnMyPin[x].Opacity = 0;
                            }


                            // The list row shows latitude to 10 places, then longitude, a bullet
                            // and the distance in small units: degree distance ×
                            // distTypeSmallMultiplier × 100000, rounded. For example, 0.001° away
                            // with multiplier 1 gives 100.
                            LaMyList[x].Text = Math.Round(myPinLa[x], 10).ToString();
                            LoMyList[x].Text = Math.Round(myPinLo[x], 10).ToString() + "  •  " + Math.Round(Math.Sqrt(((myPinLa[x] - location.Latitude) * (myPinLa[x] - location.Latitude)) + ((myPinLo[x] - location.Longitude) * (myPinLo[x] - location.Longitude) * LongitudeScale * LongitudeScale)) * distTypeSmallMultiplier * 100000).ToString() + distTypeSmall;
                        }
                        lblMyPinLeft.Text = flagRemain.ToString() + " x ";

                        // Distance to the selected saved pin uses the same formula as the target
                        // distance above. An empty selected slot yields the huge placeholder
                        // distance and falls into the "--" branch.
                        distanceMyPin = Math.Sqrt((myPinLa[flagSeletedMyPin] - location.Latitude) * (myPinLa[flagSeletedMyPin] - location.Latitude) + (myPinLo[flagSeletedMyPin] - location.Longitude) * (myPinLo[flagSeletedMyPin] - location.Longitude) * LongitudeScale * LongitudeScale) * distTypeMultiplier * 100;

                        // flagMyPin 0 shows the selected pin's distance using the same overriding
                        // tiers as the target label. At 3000 or more, and whenever flagMyPin is 1,
                        // the name is cleared and "--" is shown.
                        if (flagMyPin == 0)
                        {
                            borderDistMyPin.IsEnabled = true;

                            if (distanceMyPin < 3000)
                            {
                                if (distanceMyPin <= 1)
                                {
                                    lblDistMyPin.Text = Math.Round(distanceMyPin * 1000 / distTypeMultiplier * distTypeSmallMultiplier).ToString();
                                    lblUnitIndiMyPin.Text = distTypeSmall;
                                }
                                if (distanceMyPin > 1)
                                {
                                    lblDistMyPin.Text = Math.Round(distanceMyPin, 3).ToString();
                                    lblUnitIndiMyPin.Text = distType;
                                }
                                if (distanceMyPin >= 10)
                                {
                                    lblDistMyPin.Text = Math.Round(distanceMyPin, 2).ToString();
                                    lblUnitIndiMyPin.Text = distType;
                                }
                                if (distanceMyPin >= 100)
                                {
                                    lblDistMyPin.Text = Math.Round(distanceMyPin, 1).ToString();
                                    lblUnitIndiMyPin.Text = distType;
                                }
                                if (distanceMyPin >= 1000)
                                {
                                    lblDistMyPin.Text = Math.Round(distanceMyPin).ToString();
                                    lblUnitIndiMyPin.Text = distType;
                                }
                            }
                            else if (distanceMyPin > 2999)
                            {
                                lblMyPin.Text = ("");
                                lblDistMyPin.Text = ("--");
                                lblUnitIndiMyPin.Text = distType;
                            }
                        }

                        else if (flagMyPin == 1)
                        {
                            lblMyPin.Text = ("");
                            lblDistMyPin.Text = ("--");
                            lblUnitIndiMyPin.Text = distType;
                        }

                    }//connection working

                    await Task.Delay(500);
                }//running 
            }
            catch
            {
                // After a loop failure, this shows the error text and starts a new FunGPS loop
                // without awaiting it, as long as connectionCounter is 10 or less. The counter
                // increases per restart, and a successful reading in the new loop sets it back to
                // 0.
                lblLat.Text = "GPS Not Found. Check location services";
                lblLong.Text = "Could not load data";
                if (connectionCounter <= 10)
                {
                    lblLat.Text = "GPS Not Found. Check location services";
                    lblLong.Text = "Could not load data. Reconnecting..";
                    FunGPS();
                    connectionCounter++;
                }//auto find attempt
            }

            // Returns found: false when the loop ended normally, or its current value when the
            // loop ended in the catch block.
            return found;
        }//geolocation, screen responsive elements
        /// <summary>
        /// Opens the size and colour settings panel unless it is already open (flagPage 1) or a
        /// share error is flagged. It rebuilds the six per-slot file paths before use because the
        /// existence checks below depend on them.
        /// </summary>
        public async void ScaleClicked(object sender, EventArgs args)
        {
            try
            {
                for (int x = 1; x < 7; x++)
                {
                    fileSize[x] = Path.Combine(FileSystem.AppDataDirectory, "fileSize" + x.ToString() + ".txt");
                    fileColor[x] = Path.Combine(FileSystem.AppDataDirectory, "fileColor" + x.ToString() + ".txt");
                }
                if (flagPage != 1 && flagShareError == 0)
                {
                    // If any of the six size files or colour files is missing, the current slot
                    // (locationListSize / locationListColor) is saved through StoreSize or
                    // StoreColor before the panel loads.
                    if (!File.Exists(fileSize[1]) || !File.Exists(fileSize[2]) || !File.Exists(fileSize[3]) || !File.Exists(fileSize[4]) || !File.Exists(fileSize[5]) || !File.Exists(fileSize[6]))
                    {
                        await StoreSize.SaveSizeData(locationListSize);
                    }

                    if (!File.Exists(fileColor[1]) || !File.Exists(fileColor[2]) || !File.Exists(fileColor[3]) || !File.Exists(fileColor[4]) || !File.Exists(fileColor[5]) || !File.Exists(fileColor[6]))
                    {
                        await StoreColor.SaveColorData(locationListColor);
                    }//creates files if not made already save current size and color settings

                    // Sliders start from the live calibration values, so opening the panel
                    // reflects what TreasureClicked currently uses for tile colours.
                    sldRed.Value = redCal;
                    lblRed.Text = "Max :  " + sldRed.Value;

                    sldGreen.Value = greenCal;
                    lblGreen.Text = "Max :  " + sldGreen.Value;

                    sldBlue.Value = blueCal;
                    lblBlue.Text = "Max :  " + sldBlue.Value;

                    // shapeSize indexes the size buttons directly, so the current size's button is
                    // marked with half-transparent white.
                    imgButtonSizeData[shapeSize].BackgroundColor = Color.FromRgba(255, 255, 255, 127);

                    // The slot's label text is read from its file, or left empty when the slot has
                    // never been named.
                    if (!File.Exists(filLocationSize[locationListSize]))
                    {
                        locationName = "";
                    }
                    else if (File.Exists(filLocationSize[locationListSize]))
                    {
                        locationName = File.ReadAllText(filLocationSize[locationListSize]);
                    }
                    lblLocationName.Text = locationName;

                    if (!File.Exists(filLocationColor[locationListColor]))
                    {
                        locationNameColor = "";
                    }
                    else if (File.Exists(filLocationColor[locationListColor]))
                    {
                        locationNameColor = File.ReadAllText(filLocationColor[locationListColor]);
                    }
                    lblLocationNameColor.Text = locationNameColor;

                    // Disables the menu borders and hides the radar widgets so they cannot take
                    // input behind the panel. A close handler must restore them.
                    borderMainMenu.IsEnabled = false;
                    borderTrophy.IsEnabled = false;
                    borderMyPin.IsEnabled = false;
                    borderAppInfo.IsEnabled = false;
                    borderDistMyPin.IsEnabled = false;

                    scrl1.IsVisible = false;
                    btnTreasure.IsVisible = false;
                    borderScore.IsVisible = false;
                    borderAccuracy.IsVisible = false;
                    borderDistance.IsVisible = false;
                    lblLat.IsVisible = false;
                    lblLong.IsVisible = false;
                    GridAccess.IsVisible = false;
                    lblAccuracy.IsVisible = false;
                    scrl1.IsVisible = false;
                    btnTreasure.IsVisible = false;
                    borderScore.IsVisible = false;
                    borderAccuracy.IsVisible = false;
                    borderDistance.IsVisible = false;
                    lblLat.IsVisible = false;
                    lblLong.IsVisible = false;
                    GridAccess.IsVisible = false;
                    lblAccuracy.IsVisible = false;

                    imgRotateShape.IsVisible = false;

                    // flagPage 1 marks the settings page. This blocks reopening here and stops
                    // TreasureClicked from reshuffling while the panel is open.
                    flagPage = 1;

                    CollectionSize.IsVisible = true;
                    CollectionColor.IsVisible = true;

                    // The collections are made visible first, and they and the other controls are
                    // enabled 150 ms later.
                    await Task.Delay(150);

                    CollectionSize.IsEnabled = true;
                    CollectionColor.IsEnabled = true;

                    btnReset.IsEnabled = true;
                    btnSave.IsEnabled = true;
                    btnLoad.IsEnabled = true;

                    sldShapeSmaller.IsEnabled = true;

                    sldRed.IsEnabled = true;
                    sldGreen.IsEnabled = true;
                    sldBlue.IsEnabled = true;

                    borderSelect.IsEnabled = true;
                }
            }
            catch { }
        }//change colors/size

        /// <summary>
        /// Opens the add-pin panel unless it is already open (flagPage 2) or a share error is
        /// flagged. The panel is shown by undoing the 5000 offset and 0.01 scale that the add and
        /// cancel handlers use to hide it.
        /// </summary>
        public async void DropPinClicked(object sender, EventArgs args)
        {
            await Task.Delay(0);
            try
            {
                if (flagPage != 2 && flagShareError == 0)
                {
                    GridAddPin.TranslationX = 0;
                    GridAddPin.Scale = 1;
                    GridAddPin.IsEnabled = true;

                    borderMainMenu.IsEnabled = false;
                    borderTrophy.IsEnabled = false;
                    borderMyPin.IsEnabled = false;
                    borderAppInfo.IsEnabled = false;
                    borderDistMyPin.IsEnabled = false;

                    flagPage = 2;
                    borderAddPin.IsEnabled = true;
                }
            }
            catch { }
        }//add pin client with name
        /// <summary>
        /// Saves the current position under the entered name in the first free slot of five. Files
        /// are the source of truth for which slot is free, while MyPinCount, persisted to
        /// fileMyPinCount, decides whether there is room. Empty text with a known location does
        /// nothing, and a missing location shows the GPS alert. An exception, including a null
        /// entry text, shows the generic failure alert.
        /// </summary>
        private async void IbtnAddAddPin_Clicked(object sender, EventArgs e)
        {
            try
            {
                for (int x = 1; x < 6; x++)
                {
                    // Paths are rebuilt here because FunGPS reads the same three arrays on its
                    // next tick to load and draw the new pin.
                    fileMyPin[x] = Path.Combine(FileSystem.AppDataDirectory, "MyPin" + x.ToString() + ".txt");
                    fileMyPinLa[x] = Path.Combine(FileSystem.AppDataDirectory, "MyPinLa" + x.ToString() + ".txt");
                    fileMyPinLo[x] = Path.Combine(FileSystem.AppDataDirectory, "MyPinLo" + x.ToString() + ".txt");
                }
                if (entryAddPin.Text.Length > 0 && location != null)
                {
                    // With five or more pins counted, this alerts, hides the panel and returns to
                    // the main page. The next if is then false because MyPinCount is unchanged.
                    if (MyPinCount >= 5)
                    {
                        await DisplayAlert("Full Storage", "Delete Pin To Add Pin.", "Okay");

                        GridAddPin.TranslationX = 5000;
                        GridAddPin.Scale = 0.01;
                        GridAddPin.IsEnabled = false;
                        flagMyList = 0;

                        flagPage = 0;
                    }
                    if (MyPinCount < 5)
                    {
                        // The loop body writes into the lowest-numbered missing slot and breaks,
                        // so at most one pin is written per click. If all five name files exist,
                        // nothing is written, though flagPage is still reset below.
                        while (!File.Exists(fileMyPin[1]) || !File.Exists(fileMyPin[2]) || !File.Exists(fileMyPin[3]) || !File.Exists(fileMyPin[4]) || !File.Exists(fileMyPin[5]))
                        {
                            entryAddPin.Unfocus();

                            if (!File.Exists(fileMyPin[1]))
                            {

                                // The name is written first, then latitude and longitude as plain
                                // ToString text, which FunGPS reads back with double.Parse. A name
                                // file left without its coordinates is deleted by FunGPS as a
                                // broken slot.
                                File.WriteAllText(fileMyPin[1], entryAddPin.Text);
                                File.WriteAllText(fileMyPinLa[1], location.Latitude.ToString());

                                File.WriteAllText(fileMyPinLo[1], location.Longitude.ToString());

                                // The count is increased and saved immediately, so the five-pin
                                // limit holds across restarts even though slot choice comes from
                                // the files.
                                MyPinCount++;
                                File.WriteAllText(fileMyPinCount, MyPinCount.ToString());

                                // The alert is awaited before hiding the panel, so the panel stays
                                // visible until the user dismisses it.
                                await DisplayAlert(newPinName, "Pin Successfully Added", "Okay");

                                GridAddPin.TranslationX = 5000;
                                GridAddPin.Scale = 0.01;
                                GridAddPin.IsEnabled = false;
                                break;
                            }

                            else if (!File.Exists(fileMyPin[2]))
                            {

                                File.WriteAllText(fileMyPin[2], entryAddPin.Text);
                                File.WriteAllText(fileMyPinLa[2], location.Latitude.ToString());

                                File.WriteAllText(fileMyPinLo[2], location.Longitude.ToString());

                                MyPinCount++;
                                File.WriteAllText(fileMyPinCount, MyPinCount.ToString());

                                await DisplayAlert(newPinName, "Pin Successfully Added", "Okay");

                                GridAddPin.TranslationX = 5000;
                                GridAddPin.Scale = 0.01;
                                GridAddPin.IsEnabled = false;
                                break;
                            }

                            else if (!File.Exists(fileMyPin[3]))
                            {
                                File.WriteAllText(fileMyPin[3], entryAddPin.Text);
                                File.WriteAllText(fileMyPinLa[3], location.Latitude.ToString());
                                File.WriteAllText(fileMyPinLo[3], location.Longitude.ToString());

                                MyPinCount++;
                                File.WriteAllText(fileMyPinCount, MyPinCount.ToString());

                                await DisplayAlert(newPinName, "Pin Successfully Added", "Okay");

                                GridAddPin.TranslationX = 5000;
                                GridAddPin.Scale = 0.01;
                                GridAddPin.IsEnabled = false;
                                break;
                            }

                            else if (!File.Exists(fileMyPin[4]))
                            {
                                File.WriteAllText(fileMyPin[4], entryAddPin.Text);
                                File.WriteAllText(fileMyPinLa[4], location.Latitude.ToString());
                                File.WriteAllText(fileMyPinLo[4], location.Longitude.ToString());

                                MyPinCount++;
                                File.WriteAllText(fileMyPinCount, MyPinCount.ToString());

                                await DisplayAlert(newPinName, "Pin Successfully Added", "Okay");

                                GridAddPin.TranslationX = 5000;
                                GridAddPin.Scale = 0.01;
                                GridAddPin.IsEnabled = false;
                                break;
                            }

                            else if (!File.Exists(fileMyPin[5]))
                            {

                                File.WriteAllText(fileMyPin[5], entryAddPin.Text);
                                File.WriteAllText(fileMyPinLa[5], location.Latitude.ToString());

                                File.WriteAllText(fileMyPinLo[5], location.Longitude.ToString());

                                MyPinCount++;
                                File.WriteAllText(fileMyPinCount, MyPinCount.ToString());

                                await DisplayAlert(newPinName, "Pin Successfully Added", "Okay");

                                GridAddPin.TranslationX = 5000;
                                GridAddPin.Scale = 0.01;
                                GridAddPin.IsEnabled = false;
                                break;
                            }
                        }//create file and write, done
                        // Returns to the main page state regardless of which slot was written.
                        flagMyList = 0;
                        flagPage = 0;
                        return;
                    }
                }
                else if (location == null)
                {
                    await DisplayAlert("GPS Error", "Location Not Found", "Okay");
                }
            }
            catch
            {
                await DisplayAlert("Error", "Operation failed", "Okay");
            }
        }
        /// <summary>
        /// Hides the add-pin panel with the same 5000 offset and 0.01 scale used after a save, and
        /// returns flagPage to 0. Unlike the save path, it leaves flagMyList unchanged.
        /// </summary>
        private void IbtnCancelAddPin_Clicked(object sender, EventArgs e)
        {
            try
            {
                GridAddPin.TranslationX = 5000;
                GridAddPin.Scale = 0.01;
                GridAddPin.IsEnabled = false;

                flagPage = 0;
            }
            catch { }
        }

    }
}
