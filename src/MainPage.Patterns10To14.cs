/*
 * Places, around the current location, the arm ends and centre of five radial layouts with three
 * to seven arms, and turns the LinePoint button at each index to match. All five methods read the
 * same page state (location, distancePathSelected, numberTurns, rotationPathSelected) and write
 * only the shared lat and longi arrays and the LinePoint rotations. Indices 0 to n−1 hold the
 * arms, clockwise from north before rotation, and index n holds the centre. No statement reads lat
 * or longi, so statement order inside a method does not change the result. Entries above index n
 * are not touched and keep values from any earlier, larger layout.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Maps;
using Microsoft.Maui.Controls.Shapes;
using Google.Cloud.Firestore;
using Google.Cloud.Firestore.V1;
using Google.Api.Gax.Grpc;
using System;
using FFImageLoading;
using System.ComponentModel.Design;
using FFImageLoading.Maui;
using System.Formats.Asn1;

namespace LocoMark
{
    public partial class MainPage : ContentPage
    {
        //---- Gemäß Latitude [lat] und Longitude [long] werden schrittweise alle Punkte des Registrationspatterns berechnet
        //---Im Folgenden für STERN und KREISE (ringförmig drehbare Gestelle)

        
        public void Pattern10()
		{
			// Every coordinate line uses one formula. location.Longitude + s·a·0.00001 −
			// location.Longitude cancels to an offset dx = s·a·0.00001 degrees, with s =
			// distancePathSelected / numberTurns, and the latitude term likewise gives dy =
			// s·b·0.00001. The pair is turned counter-clockwise by rotationPathSelected, divided
			// by 57.29578 to give the radians Math.Sin and Math.Cos take: lat = dx·sin + dy·cos +
			// latitude and longi = dx·cos − dy·sin + longitude. Here a = b = 0, so index 3 is the
			// location itself.
			lat[3] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			// numberTurns must be non-zero. Otherwise s becomes infinite or NaN in double
			// division, and since infinity times 0 is NaN, even this zero-offset centre point
			// would turn into NaN.
			longi[3] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Arm 0 has offset (0, 1), due north before rotation. With distancePathSelected 20,
			// numberTurns 1 and rotationPathSelected 0, lat[0] = latitude + 0.0002 and longi[0] =
			// longitude. At 90 degrees, sin ≈ 1 and cos ≈ 0, so the end moves to longitude −
			// 0.0002, to the west, which shows the turn is counter-clockwise.
			lat[0] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			// Each longi line must encode the same (a, b) as the lat line above it; changing a
			// sign or factor in only one of the pair moves the point off its arm.
			longi[0] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// The outer minus negates the whole rotated offset, which equals rotating (−a, −b), so
			// offset (0.866, 0.5) becomes arm 2 at (−0.866, −0.5), 240 degrees clockwise from
			// north. Since 0.866² + 0.5² ≈ 1, every arm end in this method lies s·0.00001 degrees
			// from the centre.
			lat[2] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.5f * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
			longi[2] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0.5f * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578)) + location.Longitude;

			// Arm 1 mixes the sign styles: lat negates a sum whose longitude step is subtracted,
			// while longi keeps the longitude step and subtracts the latitude one. Both reduce to
			// offset (0.866, −0.5), giving lat = 0.866·sin − 0.5·cos and longi = 0.866·cos +
			// 0.5·sin. Arm 1 therefore sits 120 degrees clockwise from north, and the three arms
			// are 120 degrees apart.
			lat[1] = -((location.Longitude - (distancePathSelected / numberTurns) * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.5f * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
			longi[1] = (location.Longitude + (distancePathSelected / numberTurns) * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude - (distancePathSelected / numberTurns) * 0.5f * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;


			// A MAUI Rotation turns clockwise in degrees, so subtracting rotationPathSelected
			// follows the counter-clockwise turn of the coordinates. Each arm gets 180 plus its
			// clockwise bearing from north, folded into ±180: arm 1 at 120 gives 300, written −60;
			// arm 2 at 240 gives 420, written 60; arm 0 gives 180. The centre at index 3 instead
			// gets −120, the last arm's bearing of 240 minus 360.
			LinePoint[3].Rotation = -rotationPathSelected - 120d;
			LinePoint[2].Rotation = (60d) - rotationPathSelected;
			LinePoint[0].Rotation = (180d) - rotationPathSelected;
			LinePoint[1].Rotation = -rotationPathSelected - 60d;
		}

		/// <summary>
		/// Builds four arms at bearings 0, 90, 180 and 270 degrees with offsets (0, 1), (1, 0), (0,
		/// −1) and (−1, 0), and puts the centre at index 4, using the same formula and rotation
		/// rule as Pattern10.
		/// </summary>
		public void Pattern11()
		{

			// Both offset factors are 0, so index 4 equals the location at any rotation angle.
			lat[4] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[4] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			lat[0] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[0] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Arm 1 has offset (1, 0), due east before rotation. At rotationPathSelected 90, lat ≈
			// latitude + s·0.00001 and longi ≈ longitude, so east turns to north.
			lat[1] = (location.Longitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[1] = (location.Longitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// The longitude step here is s·0·0.00001, so the inner minus has no effect. Only the
			// outer negation of (0, 1) remains, which puts arm 2 at (0, −1), due south.
			lat[2] = -((location.Longitude - (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
			longi[2] = -((location.Longitude - (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578)) + location.Longitude;
			// Arm 3 writes its offset (−1, 0) directly through the minus inside the longitude
			// term, without outer negation, giving due west.
			lat[3] = (location.Longitude - (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[3] = (location.Longitude - (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;


			// By the 180-plus-bearing rule, arm 1 at 90 gives 270, written −90; arm 2 at 180 gives
			// 360, written 0; arm 3 at 270 gives 450, written 90. The centre's −90 is the last
			// arm's bearing of 270 minus 360, and matches arm 1's value.
			LinePoint[4].Rotation = -rotationPathSelected - 90d;
			LinePoint[0].Rotation = (180d) - rotationPathSelected;
			LinePoint[3].Rotation = (90d) - rotationPathSelected;
			LinePoint[2].Rotation = -rotationPathSelected;
			LinePoint[1].Rotation = -rotationPathSelected - 90d;
		}

		/// <summary>
		/// Builds five arms 72 degrees apart with the centre at index 5. The lines run in index
		/// order 5, 1, 0, 4, 3, 2, which does not affect the result.
		/// </summary>
		public void Pattern12()
		{
			lat[5] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[5] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Arm 1 has offset (0.951, 0.309), bearing 72 degrees. Since 0.951² + 0.309² ≈ 0.9045
			// + 0.0955 = 1, it lies at the same distance as arm 0.
			lat[1] = (location.Longitude + (distancePathSelected / numberTurns) * 0.95105651629515 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.30901699437494 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[1] = (location.Longitude + (distancePathSelected / numberTurns) * 0.95105651629515 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0.30901699437494 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			lat[0] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[0] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// For arm 4, lat combines the outer minus with a subtracted latitude step, and longi
			// uses a subtracted longitude step. Both reduce to offset (−0.951, 0.309), the mirror
			// of arm 1 across the north–south line, at bearing 288.
			lat[4] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.95105651629515 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - (distancePathSelected / numberTurns) * 0.30901699437494 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
			longi[4] = (location.Longitude - (distancePathSelected / numberTurns) * 0.95105651629515 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0.30901699437494 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Outer negation turns (0.588, 0.809) into arm 3 at (−0.588, −0.809), bearing 216;
			// 0.588² + 0.809² ≈ 1 here as well.
			lat[3] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.58778525229247 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.80901699437494 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
			longi[3] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.58778525229247 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0.80901699437494 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578)) + location.Longitude;
			// Arm 2 reduces to (0.588, −0.809), bearing 144, the mirror of arm 3. Its lat and
			// longi lines use opposite sign styles yet describe the same point.
			lat[2] = -((location.Longitude - (distancePathSelected / numberTurns) * 0.58778525229247 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.80901699437494 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
			longi[2] = (location.Longitude + (distancePathSelected / numberTurns) * 0.58778525229247 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude - (distancePathSelected / numberTurns) * 0.80901699437494 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			
			// By the 180-plus-bearing rule, arm 1 at 72 gives 252, written −108; arm 2 at 144
			// gives 324, written −36; arm 3 at 216 gives 396, written 36; arm 4 at 288 gives 108.
			// The centre gets −72, the last arm's bearing of 288 minus 360.
			LinePoint[5].Rotation = -rotationPathSelected - 72d;
			LinePoint[3].Rotation = (36d) - rotationPathSelected;
			LinePoint[4].Rotation = (108d) - rotationPathSelected;
			LinePoint[0].Rotation = (180d) - rotationPathSelected;
			LinePoint[1].Rotation = -rotationPathSelected - 108d;
			LinePoint[2].Rotation = -rotationPathSelected - 36d;
		}

		/// <summary>
		/// Builds six arms 60 degrees apart with the centre at index 6, from the same two offsets
		/// (0, 1) and (0.866, 0.5) as Pattern10, each used with both signs.
		/// </summary>
		public void Pattern13()
		{
			lat[6] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[6] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Arm 1 is offset (0.866, 0.5), bearing 60, written without any negation.
			lat[1] = (location.Longitude + (distancePathSelected / numberTurns) * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.5f * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[1] = (location.Longitude + (distancePathSelected / numberTurns) * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0.5f * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			lat[0] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[0] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Arm 5 uses the mixed-sign form to reach (−0.866, 0.5), bearing 300, the mirror of
			// arm 1.
			lat[5] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - (distancePathSelected / numberTurns) * 0.5f * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
			longi[5] = (location.Longitude - (distancePathSelected / numberTurns) * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0.5f * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Outer negation of (0.866, 0.5) gives arm 4 at (−0.866, −0.5), bearing 240.
			lat[4] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.5f * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
			longi[4] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0.5f * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578)) + location.Longitude;

			// Arm 3 is due south, (0, −1). Here the minus sits inside the latitude term instead of
			// in an outer negation as in Pattern11; both forms give the same point.
			lat[3] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[3] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude - (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Arm 2 reduces to (0.866, −0.5), bearing 120, the same expression as arm 1 of
			// Pattern10.
			lat[2] = -((location.Longitude - (distancePathSelected / numberTurns) * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.5f * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
			longi[2] = (location.Longitude + (distancePathSelected / numberTurns) * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude - (distancePathSelected / numberTurns) * 0.5f * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Each arm k at bearing 60k gets 180 + 60k folded into ±180; for example, arm 2 gives
			// 300, written −60. The centre also gets −60, the last arm's bearing of 300 minus 360,
			// so index 6 and index 2 always share a rotation.
			LinePoint[6].Rotation = -rotationPathSelected - 60d;
			LinePoint[5].Rotation = (120d) - rotationPathSelected;
			LinePoint[0].Rotation = (180d) - rotationPathSelected;
			LinePoint[1].Rotation = -rotationPathSelected - 120d;
			LinePoint[2].Rotation = -rotationPathSelected - 60d;
			LinePoint[3].Rotation = -rotationPathSelected;
			LinePoint[4].Rotation = (60d) - rotationPathSelected;
		}

		/// <summary>
		/// Builds seven arms with the centre at index 7. Besides (0, 1), it uses three coefficient
		/// pairs, each placed once with each sign of its longitude part, so arms 1 to 3 on the east
		/// side mirror arms 6 to 4 on the west side.
		/// </summary>
		public void Pattern14()
		{
			lat[7] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[7] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			lat[0] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[0] = (location.Longitude + (distancePathSelected / numberTurns) * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 1 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Arm 1 has offset (0.782, 0.612), north-east of the centre, written in the plain
			// form.
			lat[1] = (location.Longitude + (distancePathSelected / numberTurns) * 0.78183148246802 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.61248980185873 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[1] = (location.Longitude + (distancePathSelected / numberTurns) * 0.78183148246802 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0.61248980185873 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Arm 2 uses the mixed-sign form; lat and longi both reduce to about (0.975, −0.2225),
			// just south of due east.
			lat[2] = -((location.Longitude - (distancePathSelected / numberTurns) * 0.97492791218182 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.2225209339562 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
			longi[2] = (location.Longitude + (distancePathSelected / numberTurns) * 0.97492791218182 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude - (distancePathSelected / numberTurns) * 0.22252093395625 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Arm 3 is written directly with the minus inside the latitude term, giving offset
			// (0.434, −0.901), south-south-east.
			lat[3] = (location.Longitude + (distancePathSelected / numberTurns) * 0.43388373911755 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - (distancePathSelected / numberTurns) * 0.9009688679024 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[3] = (location.Longitude + (distancePathSelected / numberTurns) * 0.43388373911755 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude - (distancePathSelected / numberTurns) * 0.9009688679024 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

			// Outer negation of (0.434, 0.901) gives arm 4 at (−0.434, −0.901), the mirror of arm
			// 3.
			lat[4] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.43388373911755 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.9009688679024 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
			longi[4] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.43388373911755 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0.9009688679024 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578)) + location.Longitude;
			// Outer negation of about (0.975, 0.2225) gives arm 5 at (−0.975, −0.2225), the mirror
			// of arm 2.
			lat[5] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.97492791218182 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.2225209339562 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
			longi[5] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.97492791218182 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + (distancePathSelected / numberTurns) * 0.2225209339562 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578)) + location.Longitude;

			// Here only longi is negated as a whole, while lat carries the minus inside its
			// longitude term. Both still give offset (−0.782, 0.612), the mirror of arm 1.
			lat[6] = (location.Longitude - (distancePathSelected / numberTurns) * 0.78183148246802 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + (distancePathSelected / numberTurns) * 0.61248980185873 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
			longi[6] = -((location.Longitude + (distancePathSelected / numberTurns) * 0.78183148246802 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude - (distancePathSelected / numberTurns) * 0.61248980185873 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578)) + location.Longitude;

			// The values are multiples of 180/7 ≈ 25.714: arm k gets 180 plus k·360/7, folded into
			// ±180. For example, arm 1 gives 231.43, written −128.57, and arm 4 gives 385.71,
			// written 25.71. The centre gets −51.43, the last arm's 308.57 minus 360. The
			// statements follow no index order, so check the index, not the position, when
			// editing.
			LinePoint[7].Rotation = -rotationPathSelected - 51.42857142857142d;
			LinePoint[1].Rotation = -rotationPathSelected - 128.57142857142858d;
			LinePoint[3].Rotation = -rotationPathSelected - 25.714285714285d;
			LinePoint[6].Rotation = (128.57142857142858d) - rotationPathSelected;
			LinePoint[0].Rotation = (180d) - rotationPathSelected;
			LinePoint[4].Rotation = (25.714285714285d) - rotationPathSelected;
			LinePoint[2].Rotation = -rotationPathSelected - 77.1428571428571d;
			LinePoint[5].Rotation = (77.1428571428571d) - rotationPathSelected;
		}
    }
}
