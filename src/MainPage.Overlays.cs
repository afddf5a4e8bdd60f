using System;
using Microsoft.Maui.Controls;

namespace LocoMark
{
    [global::Microsoft.Maui.Controls.Xaml.XamlFilePath("MainPage.xaml")]
    public partial class MainPage : global::Microsoft.Maui.Controls.ContentPage
    {
        /// <summary>
        /// Any exception ends the remaining steps silently in the empty catch, so a failure partway
        /// leaves some overlays still shown.
        /// </summary>
        async void AnimateExitMenuOut()
        {
            try
            {
                MainGrid.Children.Remove(GridExit);
                MainGrid.Children.Remove(GridMenu);
                MainGrid.Children.Remove(borderVictMain);
                btnTreasure.IsEnabled = true;
                // GridAddPin is hidden only while a pin drop is active; otherwise it is left as it
                // is.
                if (flagPinDrop > 0)
                {
                    // Panels are hidden by moving them off-screen, shrinking them and disabling
                    // them, without removing them from MainGrid.
                    GridAddPin.TranslationX = 5000;
                    GridAddPin.Scale = 0.01;
                    GridAddPin.IsEnabled = false;
                }
                await Preferences();
                borderPathMain.TranslationX = 5000;
                _ = await borderPathMain.ScaleTo(0.01, 50);
                borderPathMain.IsEnabled = false;

                // selectedId must be a valid index into btnDetails; otherwise the throw skips
                // hiding GridDetails.
                btnDetails[selectedId].Scale = 0.01;
                btnDetails[selectedId].IsEnabled = false;
                _ = await GridDetails.ScaleTo(0.01, 100);
                GridDetails.TranslationX = 5000;
                GridDetails.IsEnabled = false;
            }
            catch { }
        }


        async void SwipeRight_1_Swiped(object sender, SwipedEventArgs e)
        {
            try
            {
                // A trace starts only when the distance could be converted and reaches the
                // minimum; both messages give that minimum in meters.
                if (canConvertDistance && distancePathSelected >= mindistancePathSelected)
                {
                    scoreCount = 0;
                    MainGrid.Children.Remove(GridPatternMain);
                    _ = await borderDistTreasure.ScaleTo(1, 250);
                    flagPathStart = 2;
                    btnTreasure.BorderColor = Microsoft.Maui.Graphics.Color.FromArgb("#ff3f3f");
                    btnTreasure.BorderWidth = 1;
                    btnTreasure.BackgroundColor = Microsoft.Maui.Graphics.Color.FromArgb("#3f3f2f1f");
                    btnTreasure.Source = "baseline_stop_24";
                    btnTreasure.Aspect = Microsoft.Maui.Aspect.Center;
                    lblTracePath.Text = "Stop Trace";
                    // Start of the trace timing; it is set only once the trace has started.
                    startTime = DateTime.Now;
                    flagPage = 0;
                    flagT = 1;
                }
                else
                {
                    await DisplayAlert("Error", "Invalid Input or Value(s) Under Minimum Distance: " + mindistancePathSelected + "m\nTry at least: " + mindistancePathSelected + " meters Distance.", "Okay");
                }
            }
            catch { }
        }

        async void SwipeRight_1_EndSwiped(object sender, SwipedEventArgs e)
        {
            try
            {
                rotationPathSelected = 0;
                distancePathSelected = 0;
                // Offsets are reset before removal so that points added back to the grid start
                // from their origin.
                for (int i = 0; i < ImagesPerPattern; i++)
                {
                    ibtnPoint[i].TranslationX = 0;
                    ibtnPoint[i].TranslationY = 0;
                    MainGrid.Children.Remove(ibtnPoint[i]);
                    LinePoint[i].TranslationX = 0;
                    LinePoint[i].TranslationY = 0;
                    MainGrid.Children.Remove(LinePoint[i]);
                }
                MainGrid.Children.Remove(lbltest);

                MainGrid.Children.Remove(GridPatternMain);

                // Unlike the other panels, this one is scaled fully to 0.
                _ = await borderDistTreasure.ScaleTo(0, 50);

                flagPathStart = 0;
            }
            catch { }
        }

        async void BtnMenuOpen_Clicked(object sender, EventArgs e)
        {
            try
            {
                MainGrid.Children.Remove(GridMenu);
                // flagPage is set before MyPinList runs.
                flagPage = 1;
                MyPinList();
            }
            catch { }
        }

        async void ExitBtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                MainGrid.Children.Remove(GridExit);
                MainGrid.Children.Remove(GridPref);
                MainGrid.Children.Remove(borderVictMain);
                btnTreasure.IsEnabled = true;
                borderPathMain.TranslationX = 5000;
                _ = await borderPathMain.ScaleTo(0.01, 50);
                borderPathMain.IsEnabled = false;
                await OpenMenu();
                GridAddPin.TranslationX = 5000;
                GridAddPin.Scale = 0.01;
                GridAddPin.IsEnabled = false;

                borderPathMain.TranslationX = 5000;
                _ = await borderPathMain.ScaleTo(0.01, 50);
                borderPathMain.IsEnabled = false;

                btnDetails[selectedId].Scale = 0.01;
                btnDetails[selectedId].IsEnabled = false;
                _ = await GridDetails.ScaleTo(0.01, 100);
                GridDetails.TranslationX = 5000;
                GridDetails.IsEnabled = false;
            }
            catch { }
        }

        async void ClosePrefMenu()
        {
            try
            {
                flagPage = 0;
                MainGrid.Children.Remove(borderVictMain);
                btnTreasure.IsEnabled = true;

                _ = await GridDetails.ScaleTo(0.01, 100);

                GridDetails.TranslationX = 5000;
                GridDetails.IsEnabled = false;
            }
            catch { }
        }
    }

}
