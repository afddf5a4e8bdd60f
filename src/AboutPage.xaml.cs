/*
 * Fills three labels with fixed version, description and disclaimer text, and while the page is
 * visible runs a loop that spins an image and swaps its picture. The `found` flag is shared state:
 * OnAppearing sets it and starts the loop, and OnDisappearing clears it so the loop ends. The
 * remaining handlers open an email draft or a web page through the platform launcher.
 */
using Microsoft.Maui.ApplicationModel;

namespace LocoMark
{
    public partial class AboutPage : ContentPage
    {
        /// <summary>
        /// Keeps the animation loop running while true.
        /// </summary>
        private bool found = true;
        public AboutPage()
        {
            InitializeComponent();

            lblShortDesc.Text = "Version: " + "3.3.2" + "\n" + "Explore your Surroundings with RADAR in your pocket!";
            lblFullDesc.Text = "\n\n" + "LocoMark Path Tracer & Brand Locator is a location-based application that provides live GPS location using Geolocation with High Accuracy location provider for obtaining current device location coordinates.\n" +
                "LocoMark allows user to mark their desired location pins and remove them respectively. Current location is displayed with the map guide underneath the controls with a specified view radius.\n" +
                "Accumulate as many exclusive points as possible to unlock more Path Patterns to trace.\n" +
                "Utilise using this app on newly or recently visited places to discover more locally Exclusive Antiques around the world as you may find your favourite product near you. " + "\n\n" +
                " • Follow the Blinking ring on your map to navigate to, using Geolocation provider." + "\n\n" + " • Ensure Location Services are turned ON." + "\n\n" +
                " • Force Close the app and start the app again if cannot find the device GPS Coordinates";
            lblDisclaimer.Text = "LocoMark does not require any personal information about the user and every changes made on the device is completely safe and private." + "\n" + "LocoMark make use of Google Maps Api to provide satellite guidance only and not to interact with the map directly. " +
              "Therefore, only EXCLUSIVE places will be interactable.";

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Must be set again before starting the loop, because OnDisappearing left it
                // false.
                found = true;
                imgRotateShape.Source = "logoresized";
                // The task is not awaited, so OnAppearing returns while the loop keeps running
                // between its delays.
                AnimRadar();
            }
            catch { }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The loop sees this at its next check, after its current 50 ms delay.
            found = false;
        }

        private async Task<bool> AnimRadar()
        {
            // Only Rotation is reset; RotationX and RotationY keep their values from the last time
            // the page was shown.
            imgRotateShape.Rotation = 0;
            try
            {
                Random rand = new Random();
                while (found == true)
                {
                    // The image turns from -90 to 89 degrees about Y. At the edge-on point it
                    // jumps back to -90 and swaps its picture, which takes about 180 steps of 50
                    // ms, roughly 9 seconds.
                    if (imgRotateShape.RotationY >= 89)
                    {

                        // This gives 1 to 21: 21 shows the logo, and 1 to 20 show "shape1" to
                        // "shape20".
                        var num = rand.Next(1, 22);
                        imgRotateShape.RotationY = -90;

                        if (num > 20)
                        {
                            imgRotateShape.Source = "logoresized";
                        }
                        else if (num <= 20)
                        {
                            imgRotateShape.Source = "shape" + num;
                        }

                    }
                    imgRotateShape.RotationY += 1;

                    // This wraps X rotation, so 359 becomes 0 and then 1 after the increment.
                    if (imgRotateShape.RotationX >= 359)
                    {
                        imgRotateShape.RotationX = 0;
                    }
                    imgRotateShape.RotationX += 1;

                    // This gives about 20 updates a second and yields the UI thread between steps.
                    await Task.Delay(50);

                }
            }
            catch { }

            // Returns false after a normal stop, or true if an exception ended the loop.
            return found;

        }

        //Open email client
        public async void EmailClicked(object sender, TappedEventArgs args)
        {
            try
            {
                // The address comes from the label text, and any launch failure is ignored.
                await Launcher.OpenAsync(new Uri("mailto:" + lblEmailAbout.Text));
            }
            catch { }

        }
        private async void IbtnEmail_Clicked(object sender, EventArgs e)
        {

            try
            {
                // Same as EmailClicked, for a button's Clicked event.
                await Launcher.OpenAsync(new Uri("mailto:" + lblEmailAbout.Text));
            }
            catch { }

        }

        //Open facebook page link
        public async void FbClicked(object sender, TappedEventArgs args)
        {

            try
            {
                // Opens a fixed profile page; failures are ignored.
                await Launcher.OpenAsync("https://www.facebook.com/profile.php?id=100000000000000");
            }
            catch { }

        }
        public async void FbLink(object sender, EventArgs args)
        {
            try
            {
                // Same as FbClicked, for handlers with plain EventArgs.
                await Launcher.OpenAsync("https://www.facebook.com/profile.php?id=100000000000000");
            }
            catch { }

        }
    }

}
