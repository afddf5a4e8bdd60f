using Microsoft.Maui.Devices.Sensors;

namespace LocoMark.Services;

// Keeps the device's location current by listening to the GPS; MainPage falls back on it when its own read fails.
public class LocationServices
{
	public Location location;

	public LocationServices()
	{
		Geolocation.LocationChanged += (sender, e) => location = e.Location;
		Geolocation.ListeningFailed += (sender, e) => location = null;
		Geolocation.StartListeningForegroundAsync(new GeolocationListeningRequest(GeolocationAccuracy.High));
	}
}
