// Stand-in for the phone's services (MAUI Essentials' API, stand-in bodies): the app data folder, the GPS fix the
// console phone sets, and Launcher/Share/Clipboard, which print what the phone would open, share or copy.
using System.Reflection;

namespace Microsoft.Maui.Storage
{
    public static class FileSystem
    {
        // MAUI_APPDATA names the folder; else <LocalApplicationData>/<entry assembly name>.
        public static string AppDataDirectory
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("MAUI_APPDATA");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Assembly.GetEntryAssembly().GetName().Name);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }
}

namespace Microsoft.Maui.Devices
{
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string name;
        DevicePlatform(string name) { this.name = name; }
        public static DevicePlatform Android { get; } = new("Android");
        public static DevicePlatform Unknown { get; } = new("Unknown");
        public bool Equals(DevicePlatform other) => name == other.name;
        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        public override string ToString() => name;
        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public interface IDeviceInfo { DevicePlatform Platform { get; } }

    public static class DeviceInfo
    {
        /// <summary>
        /// Always reports Unknown, so code that checks for Android takes its other branch; on a
        /// device MAUI reports that device's platform.
        /// </summary>
        class ConsoleDevice : IDeviceInfo { public DevicePlatform Platform => DevicePlatform.Unknown; }
        public static IDeviceInfo Current { get; } = new ConsoleDevice();
    }
}

namespace Microsoft.Maui.Devices.Sensors
{
    public class Location
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public Location() { }
        public Location(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
    }

    public enum GeolocationAccuracy { Default, Lowest, Low, Medium, High, Best }
    public enum GeolocationError { PositionUnavailable, Unauthorized }

    public class GeolocationRequest
    {
        public GeolocationAccuracy DesiredAccuracy { get; set; }
        public TimeSpan Timeout { get; set; }
    }

    public class GeolocationListeningRequest
    {
        public GeolocationAccuracy DesiredAccuracy { get; }
        public GeolocationListeningRequest(GeolocationAccuracy accuracy) { DesiredAccuracy = accuracy; }
    }

    public class GeolocationLocationChangedEventArgs : EventArgs
    {
        public Location Location { get; }
        public GeolocationLocationChangedEventArgs(Location location) { Location = location; }
    }

    public class GeolocationListeningFailedEventArgs : EventArgs
    {
        public GeolocationError Error { get; }
        public GeolocationListeningFailedEventArgs(GeolocationError error) { Error = error; }
    }

    // The phone's GPS: no fix until the console phone sets one ("gps LAT LON"); "gps off" takes it away.
    public static class Geolocation
    {
        static Location fix;
        static bool listening;
        public static event EventHandler<GeolocationLocationChangedEventArgs> LocationChanged;
        public static event EventHandler<GeolocationListeningFailedEventArgs> ListeningFailed;

        /// <summary>
        /// Ignores the requested accuracy and timeout, asks no permission and returns at once: null
        /// while no fix is set, otherwise a new Location copied from the fix.
        /// </summary>
        public static Task<Location> GetLocationAsync(GeolocationRequest request) =>
            Task.FromResult(fix == null ? null : new Location(fix.Latitude, fix.Longitude));

        public static Task<bool> StartListeningForegroundAsync(GeolocationListeningRequest request)
        {
            listening = true;
            return Task.FromResult(true);
        }

        internal static void SetFix(Location location, bool notify = true)
        {
            fix = location;
            if (!notify || !listening) return;
            if (location != null) LocationChanged?.Invoke(null, new GeolocationLocationChangedEventArgs(new Location(location.Latitude, location.Longitude)));
            else ListeningFailed?.Invoke(null, new GeolocationListeningFailedEventArgs(GeolocationError.PositionUnavailable));
        }
    }
}

namespace Microsoft.Maui.ApplicationModel
{
    public static class Launcher
    {
        public static Task<bool> OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task<bool> OpenAsync(Uri uri)
        {
            Devices.Phone.Print("open: " + uri.OriginalString);
            return Task.FromResult(true);
        }
    }
}

namespace Microsoft.Maui.ApplicationModel.DataTransfer
{
    public class ShareTextRequest
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Uri { get; set; }
    }

    public interface IShare { Task RequestAsync(ShareTextRequest request); }

    public static class Share
    {
        class PhoneShare : IShare
        {
            public Task RequestAsync(ShareTextRequest request)
            {
                Devices.Phone.Print($"share: {request.Title}: {request.Uri ?? request.Text}");
                return Task.CompletedTask;
            }
        }
        public static IShare Default { get; } = new PhoneShare();
        public static Task RequestAsync(ShareTextRequest request) => Default.RequestAsync(request);
    }

    public interface IClipboard { Task SetTextAsync(string text); }

    public static class Clipboard
    {
        class PhoneClipboard : IClipboard
        {
            internal string Text;
            public Task SetTextAsync(string text)
            {
                Text = text;
                Devices.Phone.Print("copy: " + text);
                return Task.CompletedTask;
            }
        }
        public static IClipboard Default { get; } = new PhoneClipboard();
    }
}
