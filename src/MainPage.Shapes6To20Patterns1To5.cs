/*
 * Handles taps on shape choices 6 through 20 and computes map points and marker angles for the
 * first five patterns. Each tap handler needs a GPS fix and, for shapes 7 and up, an allScore at
 * or above a threshold that rises by 15 per shape. It then writes the shape's size settings to
 * shared fields, hides borderPathMain, and calls StartPattern and then StartPath. Pattern1 to
 * Pattern5 read location, distancePathSelected, numberTurns and rotationPathSelected. They place a
 * shape's corners one segment apart around the current position, rotate them by
 * rotationPathSelected, and fill lat, longi and LinePoint, with the current position stored at the
 * highest index each pattern writes.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Maps;
using Microsoft.Maui.Networking;

namespace LocoMark;

public partial class MainPage : ContentPage
{
	/// <summary>
	/// Shape 6 has no score gate; only a fix is needed. In every handler here distancePathSelected
	/// is ten times numberTurns except shape 9. So the segment length distancePathSelected /
	/// numberTurns that the pattern methods use is 10 (e.g. 60 / 6), and 100 / 12 ≈ 8.33 for shape
	/// 9.
	/// </summary>
	public void Shape6Clicked(object sender, TappedEventArgs args)
	{
		if (location != null)
		{
			SelectedPattern = 6;
			ImagesPerPattern = 6.0;
			numberTurns = 6.0;
			// mindistancePathSelected starts equal to distancePathSelected in every handler in
			// this group.
			distancePathSelected = 60.0;
			mindistancePathSelected = 60.0;
			// Moves the panel 5000 units along X, shrinks it to 1% over 50 ms and disables it.
			// ScaleTo returns a Task that is not awaited, so the calls below run while the
			// animation is still playing.
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
			borderPathMain.IsEnabled = false;
			// Called only after every setting above is assigned, so StartPattern and StartPath run
			// with this shape's values.
			StartPattern();
			StartPath();
		}
		else if (location == null)
		{
			// Reached only when location is null; the alert is shown without awaiting it.
			DisplayAlert("GPS Error", "Location Not Found", "Okay");
		}
	}

	/// <summary>
	/// Needs allScore of at least 15, and each later shape needs 15 more. When a fix exists but the
	/// score is short, neither branch runs and the tap does nothing.
	/// </summary>
	public void Shape7Clicked(object sender, TappedEventArgs args)
	{
		// Because of the &&, a missing fix fails this branch even with enough score, and the
		// else-if then shows the GPS alert.
		if (allScore >= 15.0 && location != null)
		{
			SelectedPattern = 7;
			ImagesPerPattern = 7.0;
			numberTurns = 7.0;
			distancePathSelected = 70.0;
			mindistancePathSelected = 70.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
			borderPathMain.IsEnabled = false;
			StartPattern();
			StartPath();
		}
		else if (location == null)
		{
			DisplayAlert("GPS Error", "Location Not Found", "Okay");
		}
	}

	public void Shape8Clicked(object sender, TappedEventArgs args)
	{
		if (allScore >= 30.0 && location != null)
		{
			SelectedPattern = 8;
			ImagesPerPattern = 8.0;
			numberTurns = 8.0;
			distancePathSelected = 80.0;
			mindistancePathSelected = 80.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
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
	/// Unlike the others, shape 9 sets 12 turns but a distance of only 100, so each segment is 100
	/// / 12 ≈ 8.33 instead of 10.
	/// </summary>
	public void Shape9Clicked(object sender, TappedEventArgs args)
	{
		if (allScore >= 45.0 && location != null)
		{
			SelectedPattern = 9;
			ImagesPerPattern = 12.0;
			numberTurns = 12.0;
			distancePathSelected = 100.0;
			mindistancePathSelected = 100.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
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
	/// Shapes 10 to 16 set flagEven to 1 and use more turns than images: numberTurns equals 2 ×
	/// (ImagesPerPattern − 1). For example, 4 images give 6 turns here, and 13 give 24 for shape
	/// 16.
	/// </summary>
	public void Shape10Clicked(object sender, TappedEventArgs args)
	{
		if (allScore >= 60.0 && location != null)
		{
			flagEven = 1;
			SelectedPattern = 10;
			ImagesPerPattern = 4.0;
			numberTurns = 6.0;
			distancePathSelected = 60.0;
			mindistancePathSelected = 60.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
			borderPathMain.IsEnabled = false;
			StartPattern();
			StartPath();
		}
		else if (location == null)
		{
			DisplayAlert("GPS Error", "Location Not Found", "Okay");
		}
	}

	public void Shape11Clicked(object sender, TappedEventArgs args)
	{
		if (allScore >= 75.0 && location != null)
		{
			flagEven = 1;
			SelectedPattern = 11;
			ImagesPerPattern = 5.0;
			numberTurns = 8.0;
			distancePathSelected = 80.0;
			mindistancePathSelected = 80.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
			borderPathMain.IsEnabled = false;
			StartPattern();
			StartPath();
		}
		else if (location == null)
		{
			DisplayAlert("GPS Error", "Location Not Found", "Okay");
		}
	}

	public void Shape12Clicked(object sender, TappedEventArgs args)
	{
		if (allScore >= 90.0 && location != null)
		{
			flagEven = 1;
			SelectedPattern = 12;
			ImagesPerPattern = 6.0;
			numberTurns = 10.0;
			distancePathSelected = 100.0;
			mindistancePathSelected = 100.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
			borderPathMain.IsEnabled = false;
			StartPattern();
			StartPath();
		}
		else if (location == null)
		{
			DisplayAlert("GPS Error", "Location Not Found", "Okay");
		}
	}

	public void Shape13Clicked(object sender, TappedEventArgs args)
	{
		if (allScore >= 105.0 && location != null)
		{
			flagEven = 1;
			SelectedPattern = 13;
			ImagesPerPattern = 7.0;
			numberTurns = 12.0;
			distancePathSelected = 120.0;
			mindistancePathSelected = 120.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
			borderPathMain.IsEnabled = false;
			StartPattern();
			StartPath();
		}
		else if (location == null)
		{
			DisplayAlert("GPS Error", "Location Not Found", "Okay");
		}
	}

	public void Shape14Clicked(object sender, TappedEventArgs args)
	{
		if (allScore >= 120.0 && location != null)
		{
			flagEven = 1;
			SelectedPattern = 14;
			ImagesPerPattern = 8.0;
			numberTurns = 14.0;
			distancePathSelected = 140.0;
			mindistancePathSelected = 140.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
			borderPathMain.IsEnabled = false;
			StartPattern();
			StartPath();
		}
		else if (location == null)
		{
			DisplayAlert("GPS Error", "Location Not Found", "Okay");
		}
	}

	public void Shape15Clicked(object sender, TappedEventArgs args)
	{
		if (allScore >= 135.0 && location != null)
		{
			flagEven = 1;
			SelectedPattern = 15;
			ImagesPerPattern = 9.0;
			numberTurns = 16.0;
			distancePathSelected = 160.0;
			mindistancePathSelected = 160.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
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
	/// Largest setting in this group: 13 images, 24 turns and a distance of 240, still 10 per turn.
	/// </summary>
	public void Shape16Clicked(object sender, TappedEventArgs args)
	{
		if (allScore >= 150.0 && location != null)
		{
			flagEven = 1;
			SelectedPattern = 16;
			ImagesPerPattern = 13.0;
			numberTurns = 24.0;
			distancePathSelected = 240.0;
			mindistancePathSelected = 240.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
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
	/// Shapes 17 to 20 use equal images and turns (6, 8, 10 and 12) and do not assign flagEven.
	/// </summary>
	public void Shape17Clicked(object sender, TappedEventArgs args)
	{
		if (allScore >= 165.0 && location != null)
		{
			SelectedPattern = 17;
			ImagesPerPattern = 6.0;
			numberTurns = 6.0;
			distancePathSelected = 60.0;
			mindistancePathSelected = 60.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
			borderPathMain.IsEnabled = false;
			StartPattern();
			StartPath();
		}
		else if (location == null)
		{
			DisplayAlert("GPS Error", "Location Not Found", "Okay");
		}
	}

	public void Shape18Clicked(object sender, TappedEventArgs args)
	{
		if (allScore >= 180.0 && location != null)
		{
			SelectedPattern = 18;
			ImagesPerPattern = 8.0;
			numberTurns = 8.0;
			distancePathSelected = 80.0;
			mindistancePathSelected = 80.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
			borderPathMain.IsEnabled = false;
			StartPattern();
			StartPath();
		}
		else if (location == null)
		{
			DisplayAlert("GPS Error", "Location Not Found", "Okay");
		}
	}

	public void Shape19Clicked(object sender, TappedEventArgs args)
	{
		if (allScore >= 195.0 && location != null)
		{
			SelectedPattern = 19;
			ImagesPerPattern = 10.0;
			numberTurns = 10.0;
			distancePathSelected = 100.0;
			mindistancePathSelected = 100.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
			borderPathMain.IsEnabled = false;
			StartPattern();
			StartPath();
		}
		else if (location == null)
		{
			DisplayAlert("GPS Error", "Location Not Found", "Okay");
		}
	}

	public void Shape20Clicked(object sender, TappedEventArgs args)
	{
		// Highest threshold in this group: 210 = 15 × 14.
		if (allScore >= 210.0 && location != null)
		{
			SelectedPattern = 20;
			ImagesPerPattern = 12.0;
			numberTurns = 12.0;
			distancePathSelected = 120.0;
			mindistancePathSelected = 120.0;
			borderPathMain.TranslationX = 5000.0;
			borderPathMain.ScaleTo(0.01, 50u, null);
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
	/// Each expression reduces to a rotation. Take s = distancePathSelected / numberTurns × 1E-05,
	/// unit offsets x (east) and y (north), and θ = rotationPathSelected / 57.29578 in radians.
	/// Then lat = x·s·sinθ + y·s·cosθ + Latitude, and longi = x·s·cosθ − y·s·sinθ + Longitude; the
	/// paired +Longitude and −Longitude terms cancel. For shape 6, s = 10 × 1E-05 = 0.0001 degree.
	/// location must be non-null, since it is dereferenced without a check.
	/// </summary>
	public void Pattern1()
	{
		// Both offsets are zero, so index 1 is exactly the current position at any angle.
		lat[1] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
		longi[1] = 0.0 - ((location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578)) + location.Longitude;
		// Offset (0, 1), one segment north before rotation. With θ = 90°, lat gains nothing and
		// longi loses s, so north turns to west: the points turn counterclockwise on the map.
		lat[0] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 1.0 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
		longi[0] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 1.0 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		// Each marker angle is the compass bearing, clockwise from north, of the step leaving that
		// point, minus rotationPathSelected. Index 1 heads north (0°) and index 0 heads back south
		// (−180°). Subtracting keeps markers aligned with the rotated points: at 90° the path runs
		// west and the marker reads −90°.
		LinePoint[1].Rotation = 0.0 - rotationPathSelected;
		LinePoint[0].Rotation = 0.0 - rotationPathSelected - 180.0;
	}

	/// <summary>
	/// Builds a V with its tip at the current position (index 2). Index 1 sits at offset (0.7071,
	/// 0.7071) and index 0 at (−0.7071, 0.7071), each one segment from the tip and √2 segments
	/// apart.
	/// </summary>
	public void Pattern2()
	{
		lat[2] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
		longi[2] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		lat[1] = (location.Longitude + distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
		longi[1] = (location.Longitude + distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		// Negating the whole sum while the latitude offset carries a minus sign equals rotating
		// offset (−0.7071, 0.7071). longi[0] writes that offset directly as −x, +y. Patterns 3 to
		// 5 use the same form for their western points.
		lat[0] = 0.0 - ((location.Longitude + distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
		longi[0] = (location.Longitude - distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		// Bearings before rotation: the tip's marker points 45° toward index 1, index 1 points
		// 225° back to the tip, and index 0 points 135° toward the tip.
		LinePoint[2].Rotation = 45.0 - rotationPathSelected;
		LinePoint[1].Rotation = 0.0 - rotationPathSelected - 135.0;
		LinePoint[0].Rotation = 135.0 - rotationPathSelected;
	}

	/// <summary>
	/// Equilateral triangle of side one segment, with its tip at index 2, index 0 at (0.5, 0.866)
	/// and index 1 at (−0.5, 0.866). The 0.866 offset puts both upper points one segment from the
	/// tip and from each other.
	/// </summary>
	public void Pattern3()
	{
		lat[2] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
		longi[2] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		lat[0] = (location.Longitude + distancePathSelected / numberTurns * 0.5 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.86602540378443 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
		longi[0] = (location.Longitude + distancePathSelected / numberTurns * 0.5 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.86602540378443 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		lat[1] = 0.0 - ((location.Longitude + distancePathSelected / numberTurns * 0.5 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 0.86602540378443 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
		longi[1] = (location.Longitude - distancePathSelected / numberTurns * 0.5 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.86602540378443 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		// Markers follow the loop 2 → 1 → 0 → 2, with bearings −30° (up-left), 90° (east along the
		// top) and 210° (down-left back to the tip).
		LinePoint[2].Rotation = 0.0 - rotationPathSelected - 30.0;
		LinePoint[1].Rotation = 90.0 + (0.0 - rotationPathSelected);
		LinePoint[0].Rotation = 210.0 + (0.0 - rotationPathSelected);
	}

	/// <summary>
	/// Square of side one segment, standing on a corner at the current position (index 3). Index 0
	/// is at (0.7071, 0.7071), index 1 straight up at (0, 1.4142), and index 2 at (−0.7071,
	/// 0.7071).
	/// </summary>
	public void Pattern4()
	{
		lat[3] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
		longi[3] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		lat[0] = (location.Longitude + distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
		longi[0] = (location.Longitude + distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		lat[1] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 1.4142135623731 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
		longi[1] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 1.4142135623731 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		lat[2] = 0.0 - ((location.Longitude + distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
		longi[2] = (location.Longitude - distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.70710678118654 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		// Markers trace 3 → 2 → 1 → 0 → 3, with bearings 315° (written −45°), 45°, 135° and 225°
		// (written −135°), each reduced by rotationPathSelected. The assignments are not in index
		// order, but each index gets its own bearing.
		LinePoint[3].Rotation = 0.0 - rotationPathSelected - 45.0;
		LinePoint[1].Rotation = 135.0 - rotationPathSelected;
		LinePoint[2].Rotation = 45.0 - rotationPathSelected;
		LinePoint[0].Rotation = 0.0 - rotationPathSelected - 135.0;
	}

	/// <summary>
	/// Regular pentagon standing on a corner at the current position (index 4). The other corners,
	/// taken 3, 2, 1, 0, are at (−0.809, 0.588), (−0.5, 1.539), (0.5, 1.539) and (0.809, 0.588).
	/// Consecutive corners are one segment apart; from index 2 to index 1 the step is exactly (1,
	/// 0).
	/// </summary>
	public void Pattern5()
	{
		// Zero offsets again, so index 4 is the current position at any angle.
		lat[4] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
		longi[4] = (location.Longitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.0 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		lat[0] = (location.Longitude + distancePathSelected / numberTurns * 0.80901699437494 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.58778525229247 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
		longi[0] = (location.Longitude + distancePathSelected / numberTurns * 0.80901699437494 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.58778525229247 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		lat[1] = (location.Longitude + distancePathSelected / numberTurns * 0.5 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 1.53884176858762 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
		longi[1] = (location.Longitude + distancePathSelected / numberTurns * 0.5 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 1.53884176858762 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		// Indices 2 and 3 mirror indices 1 and 0 across the north axis, using the negated-sum form
		// for latitude.
		lat[2] = 0.0 - ((location.Longitude + distancePathSelected / numberTurns * 0.5 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 1.53884176858762 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
		longi[2] = (location.Longitude - distancePathSelected / numberTurns * 0.5 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 1.53884176858762 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		lat[3] = 0.0 - ((location.Longitude + distancePathSelected / numberTurns * 0.80901699437494 * 1E-05 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 0.58778525229247 * 1E-05 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
		longi[3] = (location.Longitude - distancePathSelected / numberTurns * 0.80901699437494 * 1E-05 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.58778525229247 * 1E-05 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
		// Bearings rise by 72° along 4 → 3 → 2 → 1 → 0 → 4: −54°, 18°, 90°, 162° and 234°, each
		// minus rotationPathSelected.
		LinePoint[4].Rotation = 0.0 - rotationPathSelected - 54.0;
		LinePoint[3].Rotation = 18.0 + (0.0 - rotationPathSelected);
		LinePoint[2].Rotation = 90.0 + (0.0 - rotationPathSelected);
		LinePoint[1].Rotation = 162.0 + (0.0 - rotationPathSelected);
		LinePoint[0].Rotation = 234.0 + (0.0 - rotationPathSelected);
	}
}
