using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Controls.PlatformConfiguration.WindowsSpecific;
#if ANDROID
using Android.Service.QuickSettings;
#endif

namespace LocoMark;

public partial class MainPage : ContentPage
{
	public void Pattern19()
	{
		lat[9] = (location.Longitude + distancePathSelected / numberTurns * 0
		* 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude + distancePathSelected / numberTurns
		* 0 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578) + location.Latitude;

		longi[9] = (location.Longitude + distancePathSelected / numberTurns
		* 0 * 0.00001 - location.Longitude) * Math.Cos((
		rotationPathSelected) / 57.29578) - (location.Latitude +
		distancePathSelected / numberTurns * 0 * 0.00001 - location.Latitude)
		* Math.Sin((rotationPathSelected) / 57.29578) +
		location.Longitude;

		lat[0] = (location.Longitude + distancePathSelected / numberTurns *
			0.30901699437494 * 0.00001 - location.Longitude) * Math.Sin((
			rotationPathSelected) / 57.29578) + (location.Latitude +
			distancePathSelected / numberTurns * 0.95105651629515 * 0.00001 -
			location.Latitude) * Math.Cos((rotationPathSelected) /
			57.29578) + location.Latitude;

		longi[0] = (location.Longitude + distancePathSelected / numberTurns *
			0.30901699437494 * 0.00001 - location.Longitude) * Math.Cos((
			rotationPathSelected) / 57.29578) - (location.Latitude +
			distancePathSelected / numberTurns * 0.95105651629515 * 0.00001 -
			location.Latitude) * Math.Sin((rotationPathSelected) /
			57.29578) + location.Longitude;

		lat[1] = (location.Longitude + distancePathSelected / numberTurns * 1.30901699437494
		* 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude + distancePathSelected / numberTurns
		* 0.95105651629515 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578) + location.Latitude;

		longi[1] = (location.Longitude + distancePathSelected / numberTurns *
		1.30901699437494 * 0.00001 - location.Longitude) * Math.Cos((
		rotationPathSelected) / 57.29578) - (location.Latitude +
		distancePathSelected / numberTurns * 0.95105651629515 * 0.00001 -
		location.Latitude) * Math.Sin((rotationPathSelected) /
		57.29578) + location.Longitude;

		lat[2] = (location.Longitude + distancePathSelected / numberTurns *
		0.5 * 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude + distancePathSelected / numberTurns *
		1.53884176858762 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578) + location.Latitude;

		longi[2] = (location.Longitude + distancePathSelected / numberTurns
		* 0.5 * 0.00001 - location.Longitude) * Math.Cos((
		rotationPathSelected) / 57.29578) - (location.Latitude +
		distancePathSelected / numberTurns * 1.53884176858762 * 0.00001 -
		location.Latitude) * Math.Sin((rotationPathSelected) /
		57.29578) + location.Longitude;

		lat[3] = (location.Longitude + distancePathSelected / numberTurns *
		0.80901699437494 * 0.00001 - location.Longitude) * Math.Sin((
		rotationPathSelected) / 57.29578) + (location.Latitude +
		distancePathSelected / numberTurns * 2.48989828488277 * 0.00001 -
		location.Latitude) * Math.Cos((rotationPathSelected) /
		57.29578) + location.Latitude;

		longi[3] = (location.Longitude + distancePathSelected / numberTurns *
		0.80901699437494 * 0.00001 - location.Longitude) * Math.Cos((
		rotationPathSelected) / 57.29578) - (location.Latitude +
		distancePathSelected / numberTurns * 2.48989828488277 * 0.00001 -
		location.Latitude) * Math.Sin((rotationPathSelected) /
		57.29578) + location.Longitude;

		lat[4] = (location.Longitude + distancePathSelected / numberTurns
		* 0 * 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude + distancePathSelected / numberTurns
		* 1.9021130325903 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578) + location.Latitude;

		longi[4] = (location.Longitude + distancePathSelected / numberTurns
		* 0 * 0.00001 - location.Longitude) * Math.Cos((rotationPathSelected) /
		57.29578) - (location.Latitude + distancePathSelected / numberTurns
		* 1.9021130325903 * 0.00001 - location.Latitude) * Math.Sin((
		rotationPathSelected) / 57.29578) + location.Longitude;

		lat[5] = -((location.Longitude + distancePathSelected / numberTurns * 0.80901699437494
		* 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude - distancePathSelected / numberTurns
		* 2.48989828488277 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578)) + location.Latitude;

		longi[5] = (location.Longitude - distancePathSelected / numberTurns * 0.80901699437494
		* 0.00001 - location.Longitude) * Math.Cos((rotationPathSelected) /
		57.29578) - (location.Latitude + distancePathSelected / numberTurns
		* 2.48989828488277 * 0.00001 - location.Latitude) * Math.Sin((
		rotationPathSelected) / 57.29578) + location.Longitude;

		lat[6] = -((location.Longitude + distancePathSelected / numberTurns * 0.5 * 0.00001
		- location.Longitude) * Math.Sin((rotationPathSelected) / 57.29578)
		+ (location.Latitude - distancePathSelected / numberTurns * 1.53884176858762 *
		0.00001 - location.Latitude) * Math.Cos((rotationPathSelected) /
		57.29578)) + location.Latitude;

		longi[6] = (location.Longitude - distancePathSelected / numberTurns * 0.5 * 0.00001
		- location.Longitude) * Math.Cos((rotationPathSelected) / 57.29578)
		- (location.Latitude + distancePathSelected / numberTurns * 1.53884176858762 *
		0.00001 - location.Latitude) * Math.Sin((rotationPathSelected) /
		57.29578) + location.Longitude;

		lat[7] = -((location.Longitude + distancePathSelected / numberTurns * 1.30901699437494
		* 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude - distancePathSelected / numberTurns
		* 0.95105651629515 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578)) + location.Latitude;

		longi[7] = (location.Longitude - distancePathSelected / numberTurns * 1.30901699437494
		* 0.00001 - location.Longitude) * Math.Cos((rotationPathSelected) /
		57.29578) - (location.Latitude + distancePathSelected / numberTurns
		* 0.95105651629515 * 0.00001 - location.Latitude) * Math.Sin((
		rotationPathSelected) / 57.29578) + location.Longitude;

		lat[8] = -((location.Longitude + distancePathSelected / numberTurns *
			0.30901699437494 * 0.00001 - location.Longitude) * Math.Sin((
			rotationPathSelected) / 57.29578) + (location.Latitude -
			distancePathSelected / numberTurns * 0.95105651629515 * 0.00001 -
			location.Latitude) * Math.Cos((rotationPathSelected) /
			57.29578)) + location.Latitude;

		longi[8] = (location.Longitude - distancePathSelected / numberTurns *
			0.30901699437494 * 0.00001 - location.Longitude) * Math.Cos((
			rotationPathSelected) / 57.29578) - (location.Latitude +
			distancePathSelected / numberTurns * 0.95105651629515 * 0.00001 -
			location.Latitude) * Math.Sin((rotationPathSelected) /
			57.29578) + location.Longitude;

		LinePoint[9].Rotation = -rotationPathSelected - 18;
		LinePoint[8].Rotation = -rotationPathSelected - 90;
		LinePoint[7].Rotation = 54 - rotationPathSelected;
		LinePoint[6].Rotation = -rotationPathSelected - 18;
		LinePoint[5].Rotation = 126 - rotationPathSelected;
		LinePoint[4].Rotation = 54 - rotationPathSelected;
		LinePoint[3].Rotation = 198 - rotationPathSelected;
		LinePoint[2].Rotation = 126 - rotationPathSelected;
		LinePoint[1].Rotation = -rotationPathSelected - 90;
		LinePoint[0].Rotation = 198 - rotationPathSelected;
	}

	public void Pattern20()
	{
		lat[11] = (location.Longitude + distancePathSelected / numberTurns * 0
		* 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude + distancePathSelected / numberTurns
		* 0 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578) + location.Latitude;

		longi[11] = (location.Longitude + distancePathSelected / numberTurns
		* 0 * 0.00001 - location.Longitude) * Math.Cos((
		rotationPathSelected) / 57.29578) - (location.Latitude +
		distancePathSelected / numberTurns * 0 * 0.00001 - location.Latitude)
		* Math.Sin((rotationPathSelected) / 57.29578) +
		location.Longitude;

		lat[0] = (location.Longitude + distancePathSelected /
			numberTurns * 0.5 * 0.00001 - location.Longitude) *
			Math.Sin((rotationPathSelected) / 57.29578) +
			(location.Latitude + distancePathSelected / numberTurns  *
			0.86602540378443 * 0.00001 - location.Latitude)
			* Math.Cos((rotationPathSelected) / 57.29578) +
			location.Latitude;

		longi[0] = (location.Longitude + distancePathSelected / numberTurns * 0.5
			* 0.00001 - location.Longitude) * Math.Cos((rotationPathSelected) /
			57.29578) - (location.Latitude + distancePathSelected /
			numberTurns * 0.86602540378443 * 0.00001 - location.Latitude) *
			Math.Sin((rotationPathSelected) / 57.29578) + location.Longitude;

		lat[1] = (location.Longitude + distancePathSelected / numberTurns *
		1.5 * 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude + distancePathSelected / numberTurns
		* 0.86602540378443 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578) + location.Latitude;

		longi[1] = (location.Longitude + distancePathSelected / numberTurns *
		1.5 * 0.00001 - location.Longitude) * Math.Cos((rotationPathSelected) /
		57.29578) - (location.Latitude + distancePathSelected / numberTurns *
		0.86602540378443 * 0.00001 - location.Latitude) *
		Math.Sin((rotationPathSelected) / 57.29578) +
		location.Longitude;

		lat[2] = (location.Longitude + distancePathSelected / numberTurns *
		1 * 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude + distancePathSelected / numberTurns *
		1.73205080756887 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578) + location.Latitude;

		longi[2] = (location.Longitude + distancePathSelected / numberTurns
		* 1 * 0.00001 - location.Longitude) * Math.Cos((
		rotationPathSelected) / 57.29578) - (location.Latitude +
		distancePathSelected / numberTurns * 1.73205080756887 * 0.00001 -
		location.Latitude) * Math.Sin((rotationPathSelected) /
		57.29578) + location.Longitude;

		lat[3] = (location.Longitude + distancePathSelected / numberTurns * 1.5 * 0.00001
		- location.Longitude) * Math.Sin((rotationPathSelected) / 57.29578) +
		(location.Latitude + distancePathSelected / numberTurns *
		2.59807621135331 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578) + location.Latitude;

		longi[3] = (location.Longitude + distancePathSelected /
			numberTurns * 1.5 * 0.00001 - location.Longitude) *
			Math.Cos((rotationPathSelected) / 57.29578) - (
			location.Latitude + distancePathSelected / numberTurns *
			2.59807621135331 * 0.00001 - location.Latitude) *
			Math.Sin((rotationPathSelected) / 57.29578) + location.Longitude;

		lat[4] = (location.Longitude + distancePathSelected / numberTurns
		* 0.5 * 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude + distancePathSelected / numberTurns
		* 2.59807621135331 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578) + location.Latitude;

		longi[4] = (location.Longitude + distancePathSelected / numberTurns
		* 0.5 * 0.00001 - location.Longitude) * Math.Cos((rotationPathSelected) /
		57.29578) - (location.Latitude + distancePathSelected / numberTurns
		* 2.59807621135331 * 0.00001 - location.Latitude) * Math.Sin((
		rotationPathSelected) / 57.29578) + location.Longitude;

		lat[5] = (location.Longitude + distancePathSelected / numberTurns
		* 0 * 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude + distancePathSelected / numberTurns *
		3.46410161513775 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578) + location.Latitude;

		longi[5] = (location.Longitude + distancePathSelected / numberTurns * 0
		* 0.00001 - location.Longitude) * Math.Cos((rotationPathSelected) /
		57.29578) - (location.Latitude + distancePathSelected / numberTurns *
		3.46410161513775 * 0.00001 - location.Latitude) * Math.Sin((
		rotationPathSelected) / 57.29578) + location.Longitude;

		lat[6] = -((location.Longitude + distancePathSelected / numberTurns
		* 0.5 * 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected)
		/ 57.29578) + (location.Latitude - distancePathSelected / numberTurns
		* 2.59807621135331 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578)) + location.Latitude;

		longi[6] = (location.Longitude - distancePathSelected / numberTurns *
		0.5 * 0.00001 - location.Longitude) * Math.Cos((rotationPathSelected)
		/ 57.29578) - (location.Latitude + distancePathSelected / numberTurns
		* 2.59807621135331 * 0.00001 - location.Latitude) * Math.Sin((
		rotationPathSelected) / 57.29578) + location.Longitude;

		lat[7] = -((location.Longitude + distancePathSelected / numberTurns * 1.5 * 0.00001 -
		location.Longitude) * Math.Sin((rotationPathSelected) / 57.29578) +
		(location.Latitude - distancePathSelected / numberTurns
		* 2.59807621135331 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578)) + location.Latitude;

		longi[7] = (location.Longitude - distancePathSelected / numberTurns * 1.5 * 0.00001 -
		location.Longitude) * Math.Cos((rotationPathSelected) /
		57.29578) - (location.Latitude + distancePathSelected / numberTurns
		* 2.59807621135331 * 0.00001 - location.Latitude) * Math.Sin((
		rotationPathSelected) / 57.29578) + location.Longitude;

		lat[8] = -((location.Longitude + distancePathSelected / numberTurns * 1 * 0.00001 -
		location.Longitude) * Math.Sin((rotationPathSelected) / 57.29578) +
		(location.Latitude - distancePathSelected / numberTurns *
		1.73205080756887 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578)) + location.Latitude;

		longi[8] = (location.Longitude - distancePathSelected / numberTurns
		* 1 * 0.00001 - location.Longitude) * Math.Cos((rotationPathSelected) /
		57.29578) - (location.Latitude + distancePathSelected / numberTurns
		* 1.73205080756887 * 0.00001 - location.Latitude) * Math.Sin((
		rotationPathSelected) / 57.29578) + location.Longitude;

		lat[9] = -((location.Longitude + distancePathSelected / numberTurns * 1.5
		* 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude - distancePathSelected / numberTurns
		* 0.86602540378443 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578)) + location.Latitude;

		longi[9] = (location.Longitude - distancePathSelected / numberTurns * 1.5
		* 0.00001 - location.Longitude) * Math.Cos((rotationPathSelected) /
		57.29578) - (location.Latitude + distancePathSelected / numberTurns
		* 0.86602540378443 * 0.00001 - location.Latitude) * Math.Sin((
		rotationPathSelected) / 57.29578) + location.Longitude;

		lat[10] = -((location.Longitude + distancePathSelected / numberTurns * 0.5
		* 0.00001 - location.Longitude) * Math.Sin((rotationPathSelected) /
		57.29578) + (location.Latitude - distancePathSelected / numberTurns
		* 0.86602540378443 * 0.00001 - location.Latitude) * Math.Cos((
		rotationPathSelected) / 57.29578)) + location.Latitude;

		longi[10] = (location.Longitude - distancePathSelected / numberTurns *
		0.5 * 0.00001 - location.Longitude) * Math.Cos((rotationPathSelected)
		/ 57.29578) - (location.Latitude + distancePathSelected / numberTurns
		* 0.86602540378443 * 0.00001 - location.Latitude) * Math.Sin((
		rotationPathSelected) / 57.29578) + location.Longitude;

		LinePoint[11].Rotation = -rotationPathSelected - 180 / 6;
		LinePoint[10].Rotation = -rotationPathSelected - 90;
		LinePoint[9].Rotation = 180 / 6 - rotationPathSelected;
		LinePoint[8].Rotation = -rotationPathSelected - 180 / 6;
		LinePoint[7].Rotation = 180 / 6 * 3 - rotationPathSelected;
		LinePoint[6].Rotation = 180 / 6 - rotationPathSelected;
		LinePoint[5].Rotation = 180 / 6 * 5 - rotationPathSelected;
		LinePoint[4].Rotation = 180 / 6 * 3 - rotationPathSelected;
		LinePoint[3].Rotation = 180 / 6 * 7 - rotationPathSelected;
		LinePoint[2].Rotation = 180 / 6 * 5 - rotationPathSelected;
		LinePoint[1].Rotation = -rotationPathSelected - 90;
		LinePoint[0].Rotation = 180 / 6 * 7 - rotationPathSelected;
	}
}
