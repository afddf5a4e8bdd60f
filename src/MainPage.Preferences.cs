/*
 * Manages the settings panel of the main map page and the controls inside it: the distance unit,
 * the map type, the radius slider, copying the current coordinates, and the shape buttons that
 * start a pattern. Each setting handler changes the map or the shared fields first, then updates
 * the highlighted option, and most also save the choice to a text file. The slider handler sets
 * zoomValue, radiusCalc and mapRadius. The unit handlers read zoomValue again to rebuild the
 * radius label, so the label keeps matching the current zoom step when the unit changes. The shape
 * handlers only run when a location is known. They load the pattern parameters into shared fields
 * before calling StartPattern and then StartPath.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Maps;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using System.Text.Json;
using Microsoft.Maui.Controls.Xaml;
using System.Threading.Tasks;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.ApplicationModel;
using System.Reflection.Metadata.Ecma335;
using Microsoft.Maui.Controls.Xaml.Diagnostics;
using LocoMark.Models;
using LocoMark.Services;
using System.Numerics;
using System;
using Microsoft.Maui.Controls;
using LocoMark.Classes;
using System.Security;
using System.IO;
using FFImageLoading.Maui;

namespace LocoMark;

public partial class MainPage : ContentPage
{
    // Firestore GPS
    private readonly FirestoreService _firestoreService;
    private readonly LocationServices _locatonServices;
    // Location
    Microsoft.Maui.Devices.Sensors.Location location;
    // Other Data
    private double ImagesPerPattern;
    private double numberTurns;
    private double rotationPathSelected;
    private double latDist;
    private double longDist;
    private int scoreCount;
    private double distance;
    private double distanceMyPin;
    private double allScore;
    private int flagPathStart;
    private int connectionCountPath;
    private DateTime startTime;
    private TimeSpan timeTaken;
    private double pinLimiter;
    private int flagPage;
    /// <summary>
    /// Scales radius figures shown in the large unit: 1 for km and 0.621371 for miles. It is set by
    /// DistPref1_Tapped and DistPref2_Tapped.
    /// </summary>
    private double distTypeMultiplier;
    /// <summary>
    /// Scales radius figures shown in the small unit: 1 for metres and 1.093613 for yards. It is
    /// set together with distTypeMultiplier.
    /// </summary>
    private double distTypeSmallMultiplier;
    private int flagGPSStarted;
    private int flagMyList;
    private int selectedId;
    private int flagDatabase;
    /// <summary>
    /// Tracks whether the preferences panel is open: 0 means hidden and 1 means shown. Preferences
    /// reads it to decide which way to animate, then flips it.
    /// </summary>
    private int flagT;
    private int flagClolor;
    private int connectionCounter;
    private int MyPinCount;
    private int flagPinDrop;
    // Specific Functions
    private async void IbtnCopyCoord_Clicked(object sender, System.EventArgs e)
    {
        // Any failure here, including from the clipboard, is caught and ignored, so the user gets
        // no message.
        try
        {
            if (location != null)
            {
                // Copies the position as "latitude, longitude". The plain ToString calls use the
                // current culture, so the decimal separator can differ between devices.
                await Clipboard.Default.SetTextAsync(location.Latitude.ToString() + ", " + location.Longitude.ToString());
            }
            else if (location == null)
            {
                await DisplayAlert("GPS Error", "Location Not Found", "Okay");
            }
        }
        catch { }
    }
    /// <summary>
    /// Slides vMapType up by 95 units over 500 ms. The grid margin only changes after the slide has
    /// finished.
    /// </summary>
    private async void IbtnMapType_Clicked(object sender, System.EventArgs e)
    {
        // Open Map Types
        await vMapType.TranslateTo(0, -95, 500);
        // Thickness is a struct, so it is copied, changed and assigned back. Changing
        // GridMapType.Margin.Left directly would not compile.
        Thickness mapTypeMargin = GridMapType.Margin;
        mapTypeMargin.Left = 5;
        mapTypeMargin.Top = 243;
        GridMapType.Margin = mapTypeMargin;
    }
    /// <summary>
    /// Opens the preferences panel if it is closed and closes it if it is open. The panel's
    /// visibility flags and flagT are switched at opposite ends of the animation in each direction.
    /// </summary>
    public async Task Preferences()
    {
        try
        {
            if (flagT == 0)
            {
                GridPref.IsVisible = true;
                GridPref.InputTransparent = false;
                GridPref.Opacity = 1;
                // Places the panel 1000 units below its resting spot, so the next line animates it
                // up into view over 250 ms.
                vPref.TranslationY = 1000;
                await vPref.TranslateTo(0,0,250);
                flagT = 1;
            }
            else
            {
                // When closing, the panel starts from its resting spot and slides down 1000 units
                // over 500 ms. It is hidden and made input-transparent only after the slide, so
                // the panel stays visible while it moves.
                vPref.TranslationY = 0;
                await vPref.TranslateTo(0, 1000, 500);
                GridPref.IsVisible = false;
                GridPref.InputTransparent = true;
                GridPref.Opacity = 0;
                flagT = 0;
            }
        }
        catch { }
    }
    /// <summary>
    /// Switches to kilometres and metres, saves "km" to fileDistType, and highlights the km option.
    /// It then rebuilds the radius label for the current zoomValue.
    /// </summary>
    private void DistPref1_Tapped(object sender, EventArgs e)
    {
        try
        {
            File.WriteAllText(fileDistType, "km");
            ibtnDistPrefkm.Stroke = Color.FromArgb("#00ffaf");
            ibtnDistPrefmi.Stroke = Color.FromArgb("#7f1f2f3f");
            distType = "km";
            distTypeSmall = "m";
            distTypeMultiplier = 1;
            distTypeSmallMultiplier = 1;
            // Zoom steps 8–12 are shown in the small unit, rounded to a whole number, and steps
            // 1–7 in the large unit with one decimal. For example, zoomValue 9 gives "Radius:
            // 250m" and zoomValue 3 gives "Radius: 20km". If zoomValue is outside 1–12, no branch
            // runs and the label is left as it was.
            if (zoomValue == 12)
            {
                CounterBtn.Text = "Radius: " + Math.Round((25 * distTypeMultiplier)).ToString() + distTypeSmall;
            }
            if (zoomValue == 11)
            {
                CounterBtn.Text = "Radius: " + Math.Round((50 * distTypeMultiplier)).ToString() + distTypeSmall;
            }
            if (zoomValue == 10)
            {
                CounterBtn.Text = "Radius: " + Math.Round((100 * distTypeMultiplier)).ToString() + distTypeSmall;
            }
            if (zoomValue == 9)
            {
                CounterBtn.Text = "Radius: " + Math.Round((250 * distTypeMultiplier)).ToString() + distTypeSmall;
            }
            if (zoomValue == 8)
            {
                CounterBtn.Text = "Radius: " + Math.Round((500 * distTypeMultiplier)).ToString() + distTypeSmall;
            }
            if (zoomValue == 7)
            {
                CounterBtn.Text = "Radius: " + Math.Round((1 * distTypeMultiplier), 1).ToString() + distType;
            }
            if (zoomValue == 6)
            {
                CounterBtn.Text = "Radius: " + Math.Round((2 * distTypeMultiplier), 1).ToString() + distType;
            }
            if (zoomValue == 5)
            {
                CounterBtn.Text = "Radius: " + Math.Round((5 * distTypeMultiplier), 1).ToString() + distType;
            }
            if (zoomValue == 4)
            {
                CounterBtn.Text = "Radius: " + Math.Round((10 * distTypeMultiplier), 1).ToString() + distType;
            }
            if (zoomValue == 3)
            {
                CounterBtn.Text = "Radius: " + Math.Round((20 * distTypeMultiplier), 1).ToString() + distType;
            }
            if (zoomValue == 2)
            {
                CounterBtn.Text = "Radius: " + Math.Round((35 * distTypeMultiplier), 1).ToString() + distType;
            }
            if (zoomValue == 1)
            {
                CounterBtn.Text = "Radius: " + Math.Round((50 * distTypeMultiplier),1).ToString() + distType;
            }
        }
        catch { }
    }
    /// <summary>
    /// Switches to miles and yards, saves "mi", and sets the multipliers before the label is
    /// rebuilt. The text below depends on them.
    /// </summary>
    private void DistPref2_Tapped(object sender, EventArgs e)
    {
        try
        {
            File.WriteAllText(fileDistType, "mi");
            ibtnDistPrefmi.Stroke = Color.FromArgb("#00ffaf");
            ibtnDistPrefkm.Stroke = Color.FromArgb("#7f1f2f3f");
            distType = "mi";
            distTypeSmall = "yd";
            distTypeMultiplier = 0.621371;
            distTypeSmallMultiplier = 1.093613;
            // The same zoom steps as the km handler, with the numbers converted. For example,
            // zoomValue 9 gives 250 × 1.093613 = 273.4, shown as "273yd". zoomValue 3 gives 20 ×
            // 0.621371 = 12.43, shown as "12.4mi".
            if (zoomValue == 12)
            {
                CounterBtn.Text = "Radius: " + Math.Round((25 * distTypeSmallMultiplier)).ToString() + distTypeSmall;
            }
            if (zoomValue == 11)
            {
                CounterBtn.Text = "Radius: " + Math.Round((50 * distTypeSmallMultiplier)).ToString() + distTypeSmall;
            }
            if (zoomValue == 10)
            {
                CounterBtn.Text = "Radius: " + Math.Round((100 * distTypeSmallMultiplier)).ToString() + distTypeSmall;
            }
            if (zoomValue == 9)
            {
                CounterBtn.Text = "Radius: " + Math.Round((250 * distTypeSmallMultiplier)).ToString() + distTypeSmall;
            }
            if (zoomValue == 8)
            {
                CounterBtn.Text = "Radius: " + Math.Round((500 * distTypeSmallMultiplier)).ToString() + distTypeSmall;
            }
            if (zoomValue == 7)
            {
                CounterBtn.Text = "Radius: " + Math.Round((1 * distTypeMultiplier),1).ToString() + distType;
            }
            if (zoomValue == 6)
            {
                CounterBtn.Text = "Radius: " + Math.Round((2 * distTypeMultiplier),1).ToString() + distType;
            }
            if (zoomValue == 5)
            {
                CounterBtn.Text = "Radius: " + Math.Round((5 * distTypeMultiplier), 1).ToString() + distType;
            }
            if (zoomValue == 4)
            {
                CounterBtn.Text = "Radius: " + Math.Round((10 * distTypeMultiplier), 1).ToString() + distType;
            }
            if (zoomValue == 3)
            {
                CounterBtn.Text = "Radius: " + Math.Round((20 * distTypeMultiplier), 1).ToString() + distType;
            }
            if (zoomValue == 2)
            {
                CounterBtn.Text = "Radius: " + Math.Round((35 * distTypeMultiplier), 1).ToString() + distType;
            }
            if (zoomValue == 1)
            {
                CounterBtn.Text = "Radius: " + Math.Round((50 * distTypeMultiplier), 1).ToString() + distType;
            }
        }
        catch { }
    }
    /// <summary>
    /// Selects the street map. The chosen option gets the highlight colour and the other two get
    /// the dim colour. The map is switched, mapType is set to the same name, and that name is
    /// written to fileMaptype.
    /// </summary>
    private void MapType1_Tapped(object sender, EventArgs e)
    {
        try
        {
            ibtnMapType1.Stroke = Color.FromArgb("#00ffaf");
            ibtnMapType2.Stroke = Color.FromArgb("#7f1f2f3f");
            ibtnMapType3.Stroke = Color.FromArgb("#7f1f2f3f");
            map.MapType = Microsoft.Maui.Maps.MapType.Street;
            mapType = "Street";
            File.WriteAllText(fileMaptype, "Street");
        }
        catch { }
    }
    /// <summary>
    /// Selects the satellite map and stores "Satellite" in mapType and fileMaptype.
    /// </summary>
    private void MapType2_Tapped(object sender, EventArgs e)
    {
        try
        {
            ibtnMapType1.Stroke = Color.FromArgb("#7f1f2f3f");
            ibtnMapType2.Stroke = Color.FromArgb("#00ffaf");
            ibtnMapType3.Stroke = Color.FromArgb("#7f1f2f3f");
            map.MapType = Microsoft.Maui.Maps.MapType.Satellite;
            mapType = "Satellite";
            File.WriteAllText(fileMaptype, "Satellite");
        }
        catch { }
    }
    /// <summary>
    /// Selects the hybrid map and stores "Hybrid" in mapType and fileMaptype.
    /// </summary>
    private void MapType3_Tapped(object sender, EventArgs e)
    {
        try
        {
            ibtnMapType1.Stroke = Color.FromArgb("#7f1f2f3f");
            ibtnMapType2.Stroke = Color.FromArgb("#7f1f2f3f");
            ibtnMapType3.Stroke = Color.FromArgb("#00ffaf");
            map.MapType = Microsoft.Maui.Maps.MapType.Hybrid;
            mapType = "Hybrid";
            File.WriteAllText(fileMaptype, "Hybrid");
        }
        catch { }
    }
    /// <summary>
    /// Writes radiusCalc, not the slider value, to fileScale. It runs only when a drag ends, not on
    /// every change while the slider moves.
    /// </summary>
    private void SldZoom_DragCompleted(object sender, EventArgs e)
    {
        try
        {
            File.WriteAllText(fileScale, radiusCalc.ToString());
        }
        catch { }
    }
    /// <summary>
    /// The threshold checks are separate ifs, not else-ifs. Every threshold the value meets runs in
    /// order, and the highest one decides the final result. For example, 7.4 passes thresholds 1 to
    /// 7 and ends with radiusCalc 18000, mapRadius 1, zoomValue 7 and the label "Radius: 1km" in km
    /// mode. Values below 1 change nothing, and anything from 12 up behaves like 12.
    /// </summary>
    private void SldZoom_ValueChanged(object sender, ValueChangedEventArgs e)
    {
        try
        {
            // Keeps sldZoom1 at the same position as the slider that raised the event.
            sldZoom1.Value = e.NewValue;
            
            if (e.NewValue >= 1)
            {
                // At every step, radiusCalc × mapRadius is about 18000. For example, 360 × 50,
                // 514.29 × 35 and 720000 × 0.025 all give about 18000. mapRadius holds the radius
                // in the large unit before conversion, so 0.5 sits alongside the 500-unit small
                // label.
                radiusCalc = 360;
                CounterBtn.Text = "Radius: " + Math.Round((50 * distTypeMultiplier), 1).ToString() + distType;
                mapRadius = 50;
                zoomValue = 1;
            }
            if (e.NewValue >= 2)
            {
                radiusCalc = 514.29;
                CounterBtn.Text = "Radius: " + Math.Round((35 * distTypeMultiplier), 1).ToString() + distType;
                mapRadius = 35;
                zoomValue = 2;
            }
            if (e.NewValue >= 3)
            {
                radiusCalc = 900;
                CounterBtn.Text = "Radius: " + Math.Round((20 * distTypeMultiplier), 1).ToString() + distType;
                mapRadius = 20;
                zoomValue = 3;
            }
            if (e.NewValue >= 4)
            {
                radiusCalc = 1800;
                CounterBtn.Text = "Radius: " + Math.Round((10 * distTypeMultiplier), 1).ToString() + distType;
                mapRadius = 10;
                zoomValue = 4;
            }
            if (e.NewValue >= 5)
            {
                radiusCalc = 3600;
                CounterBtn.Text = "Radius: " + Math.Round((5 * distTypeMultiplier), 1).ToString() + distType;
                mapRadius = 5;
                zoomValue = 5;
            }
            if (e.NewValue >= 6)
            {
                radiusCalc = 9000;
                CounterBtn.Text = "Radius: " + Math.Round((2 * distTypeMultiplier), 1).ToString() + distType;
                mapRadius = 2;
                zoomValue = 6;
            }
            if (e.NewValue >= 7)
            {
                radiusCalc = 18000;
                CounterBtn.Text = "Radius: " + Math.Round((1 * distTypeMultiplier), 1).ToString() + distType;
                mapRadius = 1;
                zoomValue = 7;
            }
            if (e.NewValue >= 8)
            {
                radiusCalc = 36000;
                // From step 8 up, the label switches to the small unit and whole numbers.
                // mapRadius keeps the large-unit value, for example 0.5 here.
                CounterBtn.Text = "Radius: " + Math.Round((500 * distTypeSmallMultiplier)).ToString() + distTypeSmall;
                mapRadius = 0.5;
                zoomValue = 8;
            }
            if (e.NewValue >= 9)
            {
                radiusCalc = 72000;
                CounterBtn.Text = "Radius: " + Math.Round((250 * distTypeSmallMultiplier)).ToString() + distTypeSmall;
                mapRadius = 0.25;
                zoomValue = 9;
            }
            if (e.NewValue >= 10)
            {
                radiusCalc = 180000;
                CounterBtn.Text = "Radius: " + Math.Round((100 * distTypeSmallMultiplier)).ToString() + distTypeSmall;
                mapRadius = 0.1;
                zoomValue = 10;
            }
            if (e.NewValue >= 11)
            {
                radiusCalc = 360000;
                CounterBtn.Text = "Radius: " + Math.Round((50 * distTypeSmallMultiplier)).ToString() + distTypeSmall;
                mapRadius = 0.05;
                zoomValue = 11;
            }
            if (e.NewValue >= 12)
            {
                radiusCalc = 720000;
                CounterBtn.Text = "Radius: " + Math.Round((25 * distTypeSmallMultiplier)).ToString() + distTypeSmall;
                mapRadius = 0.025;
                zoomValue = 12;
            }
        }
        catch { }
    }
    /// <summary>
    /// Pattern 1 uses 2 images, 1 turn and a distance of 20. It requires a known location;
    /// otherwise it only shows an alert.
    /// </summary>
    public void Shape1Clicked(object sender, TappedEventArgs args)
    {
        if (location != null)
        {
            SelectedPattern = 1;
            ImagesPerPattern = 2;
            numberTurns = 1;
            // The distance and the minimum distance get the same value in every shape handler.
            distancePathSelected = 20;
            mindistancePathSelected = 20;
            // Moves the path chooser 5000 units to the side, starts shrinking it over 50 ms
            // without waiting for that to finish, and disables it. StartPattern and StartPath
            // therefore begin while the shrink is still running.
            borderPathMain.TranslationX = 5000;
            borderPathMain.ScaleTo(0.01, 50);
            borderPathMain.IsEnabled = false;
            StartPattern();
            StartPath();
        }
        else if (location == null)
        {
            // The alert is not awaited, so the handler returns while the alert is still showing.
            DisplayAlert("GPS Error", "Location Not Found", "Okay");
        }
    }
    /// <summary>
    /// Pattern 2 uses 3 images, 4 turns and a distance of 40.
    /// </summary>
    public void Shape2Clicked(object sender, TappedEventArgs args)
    {
        if (location != null)
        {
            // Of the shape handlers here, only this one sets flagEven.
            flagEven = 1;
            SelectedPattern = 2;
            ImagesPerPattern = 3;
            numberTurns = 4;
            distancePathSelected = 40;
            mindistancePathSelected = 40;
            borderPathMain.TranslationX = 5000;
            borderPathMain.ScaleTo(0.01, 50);
            borderPathMain.IsEnabled = false;
            StartPattern();
            StartPath();
        }
        else if (location == null)
        {
            DisplayAlert("GPS Error", "Location Not Found", "Okay");
        }
    }
    /// <summary>
    /// Pattern 3 uses 3 images, 3 turns and a distance of 30.
    /// </summary>
    public void Shape3Clicked(object sender, TappedEventArgs args)
    {
        if (location != null)
        {
            SelectedPattern = 3;
            ImagesPerPattern = 3;
            numberTurns = 3;
            distancePathSelected = 30;
            mindistancePathSelected = 30;
            borderPathMain.TranslationX = 5000;
            borderPathMain.ScaleTo(0.01, 50);
            borderPathMain.IsEnabled = false;
            StartPattern();
            StartPath();
        }
        else if (location == null)
        {
            DisplayAlert("GPS Error", "Location Not Found", "Okay");
        }
    }
    /// <summary>
    /// Pattern 4 uses 4 images, 4 turns and a distance of 40.
    /// </summary>
    public void Shape4Clicked(object sender, TappedEventArgs args)
    {
        if (location != null)
        {
            SelectedPattern = 4;
            ImagesPerPattern = 4;
            numberTurns = 4;
            distancePathSelected = 40;
            mindistancePathSelected = 40;
            borderPathMain.TranslationX = 5000;
            borderPathMain.ScaleTo(0.01, 50);
            borderPathMain.IsEnabled = false;
            StartPattern();
            StartPath();
        }
        else if (location == null)
        {
            DisplayAlert("GPS Error", "Location Not Found", "Okay");
        }
    }
    /// <summary>
    /// Pattern 5 uses 5 images, 5 turns and a distance of 50. Apart from these values, the steps
    /// are the same as in the other shape handlers.
    /// </summary>
    public void Shape5Clicked(object sender, TappedEventArgs args)
    {
        if (location != null)
        {
            SelectedPattern = 5;
            ImagesPerPattern = 5;
            numberTurns = 5;
            distancePathSelected = 50;
            mindistancePathSelected = 50;
            borderPathMain.TranslationX = 5000;
            borderPathMain.ScaleTo(0.01, 50);
            borderPathMain.IsEnabled = false;
            StartPattern();
            StartPath();
        }
        else if (location == null)
        {
            DisplayAlert("GPS Error", "Location Not Found", "Okay");
        }
    }
}
