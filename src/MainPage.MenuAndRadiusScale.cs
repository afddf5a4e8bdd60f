/*
 * Builds and shows the page's pop-up menu, opens the radius-scale picker, and hands off to the
 * platform share sheet and browser from the main page. Each overlay is a child added to or removed
 * from MainGrid, and presence in MainGrid doubles as the "open" state that BtnConverterClicked
 * tests before opening the picker. The radius choice sets four related values together: the label
 * text, zoomValue, radiusCalc and mapRadius. radiusCalc is then saved to fileScale and pushed into
 * sldZoom1. Most paths wrap their work in an empty catch, so failures leave the UI partly updated
 * without any message.
 */
using Google.Cloud.Firestore;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Platform;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Maps;
using Microsoft.Maui.Storage;

namespace LocoMark;

public partial class MainPage : ContentPage
{
    /// <summary>
    /// Rebuilds the whole menu on every call rather than reusing controls, so each call creates new
    /// buttons and subscribes their Clicked handlers once on those new instances.
    /// </summary>
    private async Task BuildMenu()
    {

        try
        {
            // Removing the previous GridMenu first keeps at most one menu in MainGrid when the
            // menu is opened again while already shown.
            MainGrid.Children.Remove(GridMenu);
            

            lblMenu = new Label
                    {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = 20,
                    Margin = new Thickness(5, 10, 5, 0),
                    FontAttributes = FontAttributes.Bold,
                    Text = "Menu"
                    };

            btnMyListMenu = new Button
                {
                    Text = "My Landmarks",
                    Margin = new Thickness(5, 5, 5, 5),
                    TextColor = Color.FromArgb("#ffffff"),
                    FontAttributes = FontAttributes.Bold,
                    ImageSource = "outline_place_24",
                    HeightRequest = 50,
                    BorderWidth = 1,
                    BorderColor = Color.FromArgb("#7F00AFFF"),
                    BackgroundColor = Color.FromArgb("#CF1F2F3F"),
                };
              btnMyListMenu.Clicked += MyListClicked;

              btnAddPinMenu = new Button
                {
                    Text = "Drop Pin",
                    Margin = new Thickness(5, 5, 5, 5),
                    TextColor = Color.FromArgb("#ffffff"),
                    FontAttributes = FontAttributes.Bold,
                    ImageSource = "outline_pin_drop_24",
                    HeightRequest = 50,
                    BorderWidth = 1,
                    BorderColor = Color.FromArgb("#7F007FAF"),
                    BackgroundColor = Color.FromArgb("#CF1F2F3F"),
                };
              btnAddPinMenu.Clicked += DropPinClicked;

              btnDisplayMenu = new Button
                {
                    Text = "Display Type",
                    Margin = new Thickness(5, 5, 5, 5),
                    TextColor = Color.FromArgb("#ffffff"),
                    FontAttributes = FontAttributes.Bold,
                    ImageSource = "outline_layers_24",
                    HeightRequest = 50,
                    BorderWidth = 1,
                    BorderColor = Color.FromArgb("#7F007F8F"),
                    BackgroundColor = Color.FromArgb("#CF1F2F3F"),
                };
              btnDisplayMenu.Clicked += DisplayClicked;

               btnShareMenu = new Button
                {
                    Text = "Share App",
                    Margin = new Thickness(5, 5, 5, 5),
                    TextColor = Color.FromArgb("#ffffff"),
                    FontAttributes = FontAttributes.Bold,
                    ImageSource = "baseline_share_24",
                    HeightRequest = 50,
                    BorderWidth = 1,
                    BorderColor = Color.FromArgb("#7F008F7F"),
                    BackgroundColor = Color.FromArgb("#CF1F2F3F"),
                };
               btnShareMenu.Clicked += ShareLink;

               btnRateMenu = new Button
                {
                    Text = "Rate App",
                    Margin = new Thickness(5, 5, 5, 5),
                    TextColor = Color.FromArgb("#ffffff"),
                    FontAttributes = FontAttributes.Bold,
                    ImageSource = "in_round_star_24",
                    HeightRequest = 50,
                    BorderWidth = 1,
                    BorderColor = Color.FromArgb("#7F00AF7F"),
                    BackgroundColor = Color.FromArgb("#CF1F2F3F"),
                };
              btnRateMenu.Clicked += RateClicked;

              btnAboutMenu = new Button
                {
                    Text = "About Us",
                    Margin = new Thickness(5, 5, 5, 5),
                    TextColor = Color.FromArgb("#ffffff"),
                    FontAttributes = FontAttributes.Bold,
                    ImageSource = "logo_neon",
                    HeightRequest = 50,
                    BorderWidth = 1,
                    BorderColor = Color.FromArgb("#7F00FFAF"),
                    BackgroundColor = Color.FromArgb("#CF1F2F3F"),
                };
                 btnAboutMenu.Clicked += AboutClicked;





            // The grid starts at Scale 0 so that the ScaleTo call at the end can grow it into
            // view.
            GridMenu = new Grid 
        {
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Center,
            Scale = 0,
        };

        vMenu = new VerticalStackLayout
        {
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(5, 5, 5, 30)
            
        };
        vMenu.Children.Add(lblMenu);
        // A one-pixel-high Image with a background colour draws a horizontal divider under the
        // title.
        vMenu.Children.Add(new Image {HeightRequest = 1, HorizontalOptions = LayoutOptions.Fill,
        BackgroundColor = Color.FromArgb("#00AFFF"), Margin = 10});
        // Only the buttons sit in the ScrollView, so the title and divider stay fixed while the
        // list scrolls on short screens.
        vMenu.Children.Add(new ScrollView{
        Content = new VerticalStackLayout{
                        btnMyListMenu,
                        btnAddPinMenu,
                        btnDisplayMenu,
                        btnShareMenu,
                        btnRateMenu,
                        btnAboutMenu
        }});
        
        

        // The Border supplies the rounded, tinted panel, and its outer margins keep it clear of
        // the screen edges.
        brdMenu = new Border
        {
            BackgroundColor = Color.FromArgb("#CF1F2F3F"),
            StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle
            {
                CornerRadius = 30
            },
            StrokeThickness = 0,
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(30, 70, 30, 60) ,
            Content = vMenu
            
        };



        GridMenu.Children.Add(brdMenu);

        MainGrid.Children.Add(GridMenu);
        // flagPage is set before the animation starts, so code reading it sees the menu as open
        // even during the 250 ms grow.
        flagPage = 1;
        // The menu grows from scale 0 to 1 over 250 ms with the default easing.
        await GridMenu.ScaleTo(1, 250, null);
        
    }
    catch {}
    }
    
    /// <summary>
    /// Reverses the path panel's display: the treasure button becomes usable again and the panel is
    /// moved away.
    /// </summary>
    private async Task CloseAbout()
    {
        btnTreasure.IsEnabled = true;

        // Moving the panel 5000 units sideways takes it off-screen at once, and the 50 ms shrink
        // to 0.01 finishes hiding it. IsEnabled is set only after the await, so the panel can
        // still take input during those 50 ms.
        borderPathMain.TranslationX = 5000;  await borderPathMain.ScaleTo(0.01, 50);
        borderPathMain.IsEnabled = false;
       
       
    }

    /// <summary>
    /// Being async void, callers cannot await this method or see its errors, and the catch swallows
    /// any failure from the share sheet.
    /// </summary>
    private async void ShareApp()
    {

        try {
           // The menu is closed before the share sheet opens, so it is already gone when the user
           // returns.
           MainGrid.Children.Remove(GridMenu);

         await Share.Default.RequestAsync(new ShareTextRequest
        {
            Text = "https://play.google.com/store/apps/details?id=com.LocoMark.MiRadar",
            Title = "Share LocoMark"
        });
        }
        catch {}
}

/// <summary>
/// Like ShareApp, this closes the menu first and then opens the store page through the system
/// launcher, ignoring any failure.
/// </summary>
private async void RateApp()
    {

        try {
           MainGrid.Children.Remove(GridMenu);

           await Launcher.OpenAsync("https://play.google.com/store/apps/details?id=com.LocoMark.MiRadar");
        }
        catch {}
}

    public MainPage()
    {
        // InitializeComponent loads the page's XAML and must run before any other code touches the
        // page's named elements.
        InitializeComponent();

    }

    /// <summary>
    /// Lets the user pick a search radius and updates every dependent value for that choice
    /// together.
    /// </summary>
    private async void ChooseRadiusScale()
    {
      try
      {
        // Every other overlay is removed first, and the path panel is hidden the same way as in
        // CloseAbout, so the action sheet is the only thing on top.
        MainGrid.Children.Remove(GridExit);
        MainGrid.Children.Remove(GridMenu);
        MainGrid.Children.Remove(GridPref);
        MainGrid.Children.Remove(borderVictMain);
         btnTreasure.IsEnabled = true;
           borderPathMain.TranslationX = 5000;  await borderPathMain.ScaleTo(0.01, 50);
           borderPathMain.IsEnabled = false;

           // Option labels are the rounded value plus a unit suffix. For example, with
           // distTypeMultiplier 0.6, the 5 option becomes Math.Round(3.0, 1), giving "3" followed
           // by distType. The small options round to whole numbers and the large ones to one
           // decimal.
           selectedScale = await DisplayActionSheet("Radius Scale","Cancel", "",
               Math.Round(25 * distTypeSmallMultiplier) + distTypeSmall,
               Math.Round(50 * distTypeSmallMultiplier) + distTypeSmall,
               Math.Round(100 * distTypeSmallMultiplier) + distTypeSmall,
               Math.Round(250 * distTypeSmallMultiplier) + distTypeSmall,
               Math.Round(500 * distTypeSmallMultiplier) + distTypeSmall,
               Math.Round(1 * distTypeMultiplier, 1) + distType,
               Math.Round(2 * distTypeMultiplier, 1) + distType,
               Math.Round(5 * distTypeMultiplier, 1) + distType,
               Math.Round(10 * distTypeMultiplier, 1) + distType,
               Math.Round(20 * distTypeMultiplier, 1) + distType,
               Math.Round(35 * distTypeMultiplier, 1) + distType,
               Math.Round(50 * distTypeMultiplier, 1) + distType);

          // The choice is matched by comparing strings, with each label rebuilt using the same
          // expression as in the sheet. Cancel, or any result that is not an option, matches no
          // branch and leaves the previous values in place. If two labels round to the same text,
          // every matching branch runs and the last one wins.
          if (selectedScale == Math.Round(25 * distTypeSmallMultiplier) + distTypeSmall) {CounterBtn.Text = "Radius: " + Math.Round(25 * distTypeSmallMultiplier) + distTypeSmall;
          // In every branch radiusCalc times mapRadius is about 18000 (720000 × 0.025 = 18000;
          // 514.29 × 35 ≈ 18000), and zoomValue falls by one at each larger step.
          zoomValue = 12; radiusCalc = 720000; mapRadius = 0.025;
         }
          if (selectedScale == Math.Round(50 * distTypeSmallMultiplier) + distTypeSmall) {CounterBtn.Text = "Radius: " + Math.Round(50 * distTypeSmallMultiplier) + distTypeSmall;
          zoomValue = 11; radiusCalc = 360000;  mapRadius = 0.05;
         }
          if (selectedScale == Math.Round(100 * distTypeSmallMultiplier) + distTypeSmall) {CounterBtn.Text = "Radius: " + Math.Round(100 * distTypeSmallMultiplier) + distTypeSmall;
          zoomValue = 10; radiusCalc = 180000;  mapRadius = 0.1;
         }
          if (selectedScale == Math.Round(250 * distTypeSmallMultiplier) + distTypeSmall) {CounterBtn.Text = "Radius: " + Math.Round(250 * distTypeSmallMultiplier) + distTypeSmall;
          zoomValue = 9; radiusCalc = 72000;  mapRadius = 0.25;
         }
          if (selectedScale == Math.Round(500 * distTypeSmallMultiplier) + distTypeSmall) {CounterBtn.Text = "Radius: " + Math.Round(500 * distTypeSmallMultiplier) + distTypeSmall;
          zoomValue = 8; radiusCalc = 36000;  mapRadius = 0.5;
         }
          if (selectedScale == Math.Round(1 * distTypeMultiplier, 1) + distType) {CounterBtn.Text = "Radius: " + Math.Round(1 * distTypeMultiplier, 1) + distType;
          zoomValue = 7; radiusCalc = 18000;  mapRadius = 1;
         }
          if (selectedScale == Math.Round(2 * distTypeMultiplier, 1) + distType) {CounterBtn.Text = "Radius: " + Math.Round(2 * distTypeMultiplier, 1) + distType;
          zoomValue = 6; radiusCalc = 9000;  mapRadius = 2;
         }
          if (selectedScale == Math.Round(5 * distTypeMultiplier, 1) + distType) {CounterBtn.Text = "Radius: " + Math.Round(5 * distTypeMultiplier, 1) + distType;
          zoomValue = 5; radiusCalc = 3600;  mapRadius = 5;
         }
          if (selectedScale == Math.Round(10 * distTypeMultiplier, 1) + distType) {CounterBtn.Text = "Radius: " + Math.Round(10 * distTypeMultiplier, 1) + distType;
          zoomValue = 4; radiusCalc = 1800;  mapRadius = 10;
         }
          if (selectedScale == Math.Round(20 * distTypeMultiplier, 1) + distType) {CounterBtn.Text = "Radius: " + Math.Round(20 * distTypeMultiplier, 1) + distType;
          zoomValue = 3; radiusCalc = 900;  mapRadius = 20;
         }
          if (selectedScale == Math.Round(35 * distTypeMultiplier, 1) + distType) {CounterBtn.Text = "Radius: " + Math.Round(35 * distTypeMultiplier, 1) + distType;
          // 514.29 is 18000 / 35 rounded to two places, which keeps the product rule of the other
          // branches.
          zoomValue = 2; radiusCalc = 514.29;  mapRadius = 35;
         }
          if (selectedScale == Math.Round(50 * distTypeMultiplier, 1) + distType) {CounterBtn.Text = "Radius: " + Math.Round(50 * distTypeMultiplier, 1) + distType;
          zoomValue = 1; radiusCalc = 360;  mapRadius = 50;
         }
           // The current radiusCalc is saved as text to fileScale even when nothing was chosen, so
           // a cancelled pick saves the old value again.
           File.WriteAllText(fileScale, radiusCalc.ToString());
            // Setting the slider here keeps the slider's zoom in step with the chosen radius.
            sldZoom1.Value = zoomValue;

                        // The details button for the currently selected item is shrunk and
                        // disabled because its content may no longer match the new radius. This
                        // indexing throws if selectedId is out of range, and the catch swallows
                        // that after the file and slider are already updated.
                        btnDetails[selectedId].Scale = 0.01;
                        btnDetails[selectedId].IsEnabled = false;
      }
      catch {}

}




   void BtnConverterClicked (object sender, EventArgs e)
   {
     // IndexOf returns -1 for a control not in MainGrid, so the picker opens only when no exit,
     // menu, preferences or victory overlay is showing.
     if(MainGrid.IndexOf(GridExit) != -1 || MainGrid.IndexOf(GridMenu) != -1 || MainGrid.IndexOf(GridPref) != -1
     || MainGrid.IndexOf(borderVictMain) != -1) return;
     // ChooseRadiusScale is async void, so this handler returns at once while the action sheet is
     // still open.
     ChooseRadiusScale();
  }

}
