namespace LocoMark;

using FFImageLoading.Maui;
using Locomark.Utilities;
using LocoMark.Models;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices.Sensors;
using System.Linq;

public partial class MainPage : ContentPage
{
    public async void MenuClicked(object sender, EventArgs args)
    {
        MainGrid.Children.Remove(GridMenu);
        await Shell.Current.GoToAsync("AboutPage");
    }

    public async void OnExpandDetails()
    {
        flagPage = 1;
        GridDetails.TranslationX = 0;
        await GridDetails.ScaleTo(1, 250);
        GridDetails.IsEnabled = true;
    }

    public async void OnExpandAddPin()
    {
        flagPage = 1;
        GridAddPin.TranslationX = 0;
        await GridAddPin.ScaleTo(1, 250);
        GridAddPin.IsEnabled = true;
        entryAddPin.Text = "";
    }

    public async void OnColapseDetails(object sender, EventArgs args)
    {
        flagPage = 3;
        await GridDetails.ScaleTo(0.01, 50);
        GridDetails.TranslationX = 5000;
        GridDetails.IsEnabled = false;
        imgPicDetails.TranslationX = 5000;
        imgPicDetails.Scale = 0.01;
        ibtnPicDetails2.Source = "";
    }

    public async Task ExitApp()
    {
        try
        {
            if (flagPage <= 1)
            {
                if (flagPinDrop > 0)
                {
                    GridAddPin.TranslationX = 5000;
                    GridAddPin.Scale = 0.01;
                    GridAddPin.IsEnabled = false;
                }

                flagPage = 0;
                flagMyPin = 1;

                if (flagMyList == 1)
                {
                    brdMyList.TranslationY = 5000;
                    await brdMyList.ScaleYTo(0.01, 50);
                    brdMyList.IsEnabled = false;
                }

                MainGrid.Children.Remove(GridExit);
                MainGrid.Children.Remove(GridMenu);
                MainGrid.Children.Remove(GridPref);

                borderPathMain.TranslationX = 5000;
                await borderPathMain.ScaleTo(0.01, 50);
                borderPathMain.IsEnabled = false;
                ibtnMapMyPin.IsEnabled = false;
                ibtnDeleteMyPin.IsEnabled = false;

                lblSelectedPath.Text = "";
                lblDistance.Text = "--";
                lblUnitIndicator.Text = "km";

                lblMyPin.Text = "";
                await borderDistMyPin.ScaleTo(0.01, 50);
                borderDistMyPin.IsEnabled = false;
                await borderDist.ScaleTo(0, 50);

                await btnDetails[selectedId].ScaleTo(0.01, 50);
                btnDetails[selectedId].IsEnabled = false;
                await GridDetails.ScaleTo(0.01, 100);

                GridDetails.TranslationX = 5000;
                GridDetails.IsEnabled = false;
                imgPicDetails.TranslationX = 5000;
                imgPicDetails.Scale = 0.01;
                ibtnPicDetails2.Source = "";
            }
            else
            {
                if (flagPage == 2)
                {
                    flagPage = 1;
                    imgPicDetails.TranslationX = 5000;
                    imgPicDetails.Scale = 0.01;
                    imageurl = "";
                }
            }
        }
        catch { }
    }

    protected override bool OnBackButtonPressed()
    {
        try
        {
            if (flagPage == 4)
            { flagPage = 3; return true; }
            if (flagPage == 3)
            { flagPage = 2; return true; }
            if (flagPage == 2)
            {
                flagPage = 1;
                imgPicDetails.ScaleTo(0.01, 50);
                imgPicDetails.TranslationX = 5000; return true;
            }
            if (flagPage == 1)
            {
                flagPage = 0;
                brdMyList.ScaleYTo(0.01, 50); brdMyList.TranslationY = 5000; brdMyList.IsEnabled = false;
                if (flagPinDrop > 0)
                {
                    GridAddPin.TranslationX = 5000;
                    GridAddPin.Scale = 0.01; GridAddPin.IsEnabled = false;
                }
                if (flagDatabase == 1)
                {
                    GridDetails.ScaleTo(0.01, 50); GridDetails.TranslationX = 5000; GridDetails.IsEnabled = false;
                }
                borderPathMain.TranslationX = 5000;
                borderPathMain.ScaleTo(0.01, 50); borderPathMain.IsEnabled = false;
                MainGrid.Children.Remove(GridPatternMain);
                MainGrid.Children.Remove(borderVictMain);
                btnTreasure.IsEnabled = true;
                MainGrid.Children.Remove(GridExit);
                MainGrid.Children.Remove(GridMenu);
                MainGrid.Children.Remove(GridPref);

                if (flagPathStart < 2)
                {
                    rotationPathSelected = 0;
                    distancePathSelected = 0;
                    for (int x = 0; x < ImagesPerPattern; x++)
                    {
                        ibtnPoint[x].TranslationX = 0; ibtnPoint[x].TranslationY = 0;
                        MainGrid.Children.Remove((ibtnPoint[x]));
                        LinePoint[x].TranslationX = 0; LinePoint[x].TranslationY = 0;
                        MainGrid.Children.Remove(LinePoint[x]);
                    }
                }
                return true;
            }
            else
            {
                ExitApp();
            }

            return true;
        }
        catch
        {
            return true;
        }
    }

    // selects an item as destination
    private async void SelectBrand(Brands item)
    {
        lblDistance.Text = "--";
        lblUnitIndicator.Text = distType;
        previousId = selectedId;
        selectedId = item.Id;
        latDist = item.Latitude;
        longDist = item.Longitude;
        btnDetails[previousId].IsEnabled = false;
        btnDetails[previousId].Scale = 0.01;
        btnDetails[item.Id].Text = item.Name;
        btnDetails[item.Id].IsEnabled = true;
        lblName.Text = item.Name;
        lblSelectedPath.Text = item.Name;
        btnDetails[item.Id].Scale = 0.01;

        await btnDetails[item.Id].ScaleTo(1, 100);
        borderDist.Scale = 0;
        await borderDist.ScaleTo(1, 250);
        await GridDetails.ScaleTo(0.01, 100);
        GridDetails.TranslationX = 5000;
        GridDetails.IsEnabled = false;

        if (latDist - location.Latitude < 0)
        { pinLimiter = -72; }
        else if (latDist - location.Latitude > 0)
        { pinLimiter = 24; }
        else { pinLimiter = -72; }
    }

    // loads details
    private async void ShowBrandDetails(Brands item)
    {
        flagPage = 1;
        btnDetails[item.Id].Scale = 0.01;
        btnDetails[item.Id].IsEnabled = false;

        lblName.Text = item.Name;
        lblCategory.Text = item.Category;
        lblDescription.Text = item.Description;
        lblCity.Text = item.City;
        lblProvince.Text = item.Province;
        lbltel.Text = item.Tel;
        lblEmail.Text = item.Email;
        lblItem1.Text = item.Item1;
        lblItem2.Text = item.Item2;
        lblItem3.Text = item.Item3;

        ibtnPicDetails2.Source = item.PictureUrl;
        imageurl = item.PictureUrl;

        OnExpandDetails();
    }

    private bool IsNewBrand(Brands y) => !BrandList.Any(x => x.Id == y.Id);

    // opens preferences
    public async void DisplayClicked(object sender, EventArgs args)
    {
        try
        {
            MainGrid.Children.Remove(GridMenu);
            await Preferences();
            if (flagT == 1) await OpenMenu(); else MainGrid.Children.Remove(GridPref);
        }
        catch { }
    }

    // shares link
    public async void ShareLink(object sender, EventArgs args)
    {
        MainGrid.Children.Remove(GridMenu);

        try
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = AppSettings.ProductShareUrl,
                Title = "Share " + AppSettings.appname
            });
        }
        catch
        {

        }
    }

    public async void RateClicked(object sender, EventArgs args)
    {
        await Launcher.OpenAsync(new Uri(AppSettings.Rurl));
        MainGrid.Children.Remove(GridMenu);
    }

    // opens about page
    public async void AboutClicked(object sender, EventArgs args)
    {
        try
        {
            MainGrid.Children.Remove(GridMenu);
            await Shell.Current.GoToAsync("AboutPage");
        }
        catch { }
    }

    public async Task OpenMenu()
    {
        flagPage = 3;

        if (AppSettings.theme == 1) { GridExit.Background = Color.FromArgb(AppSettings.PagebackgroundColor4); }
        else { GridExit.Background = Color.FromArgb(AppSettings.PagebackgroundColor3); }

        if (flagT == 4)
        {
            MainGrid.Children.Add(GridMenu);
            Grid.SetRow(GridMenu, 2);
        }
        else if (flagT == 3)
        {
            MainGrid.Children.Add(GridExit);
            Grid.SetRow(GridExit, 2);
        }
        else if (flagT == 2)
        {
            MainGrid.Children.Add(GridPatternMain);
            Grid.SetRow(GridPatternMain, 2);
        }
        else  if (flagT == 1)
        {
            MainGrid.Children.Add(GridPref);
            Grid.SetRow(GridPref, 2);
        }
        else
        {
            await BuildMenu();
            Grid.SetRow(GridMenu, 2);
        }

        await MainGrid.ScaleTo(1, 50, Easing.Linear);
    }

    // opens my list page
    public async void MyListClicked(object sender, EventArgs args)
    {
        MainGrid.Children.Remove(GridMenu);
        BtnMenuOpen_Clicked(sender, args);
    }

    private void IbtnAgreeExit_Clicked(object sender, EventArgs e)
    {
        try
        {
            MainGrid.Children.Remove(GridExit);

            if (flagPathStart == 2)
            {
                flagPathStart = 0;

                // Make borderDistTreasure small
                borderDistTreasure.ScaleTo(0, 50);

                // Reset the button look
                btnTreasure.BackgroundColor = Color.FromArgb("#7f1f2f3f");
                btnTreasure.BorderColor = Color.FromArgb("#00afff");
                btnTreasure.Source = "outline_run_circle_24";
                btnTreasure.Aspect = Aspect.Fill;
                lblTracePath.Text = "Trace Path";

                // Take away the points
                for (int x = 0; x < ImagesPerPattern; x++)
                {
                    ibtnPoint[x].TranslationX = 0; ibtnPoint[x].TranslationY = 0;
                    MainGrid.Children.Remove((ibtnPoint[x]));
                    LinePoint[x].TranslationX = 0; LinePoint[x].TranslationY = 0;
                    MainGrid.Children.Remove(LinePoint[x]);
                }

                // Take away the line
                MainGrid.Children.Remove(lbltest);

                // Reset flags
                flagPage = 0;
                flagT = 0;
            }
            else
            {
                if (DeviceInfo.Current.Platform == DevicePlatform.Android)
                {
#if ANDROID
                    Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
#endif
                }
                else
                {
                    Application.Current.Quit();
                }
            }
        }
        catch { }
    }

    private void IbtnCancelExit_Clicked(object sender, EventArgs e)
    {
        try
        {
            MainGrid.Children.Remove(GridExit);
            flagPage = 0;
        }
        catch { }
    }
}
