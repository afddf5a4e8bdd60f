/*
 * Computes the corner points of four closed polygon paths with six, seven, eight and twelve
 * corners around the current location, and sets the Rotation of the matching LinePoint entries to
 * follow them. Each PatternN method reads the shared fields location, distancePathSelected,
 * numberTurns and rotationPathSelected. It writes one latitude/longitude pair per corner into the
 * shared lat and longi arrays, then sets LinePoint[i].Rotation for the same indices. Every polygon
 * has side length d = distancePathSelected / numberTurns × 0.00001 degrees, puts its highest index
 * at the location itself and is turned about that point by rotationPathSelected degrees.
 */
using System;
using Microsoft.Maui.Devices.Sensors;
using Path = Microsoft.Maui.Controls.Shapes.Path;
using PathFigure = Microsoft.Maui.Controls.Shapes.PathFigure;
using LineSegment = Microsoft.Maui.Controls.Shapes.LineSegment;
using Grid = Microsoft.Maui.Controls.Grid;

namespace LocoMark;

/// <summary>
/// Page that displays the map
/// </summary>
public partial class MainPage
{
    #region pattern
    /// <summary>
    /// Fills indices 0..5 with a regular hexagon of side d. Before rotation, indices 5, 0, 1, 2, 3,
    /// 4 sit at (east, north) offsets of (0,0), (0.866,0.5), (0.866,1.5), (0,2), (−0.866,1.5) and
    /// (−0.866,0.5) times d, so the hexagon is centred one step north of the location. lat, longi
    /// and LinePoint need at least six entries, and any higher indices are left untouched.
    /// </summary>
    public void Pattern6()//here goes the code for pattern 6...
    {
        //this has to go cw.
        lat[5] = (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        // Every coordinate follows the same pattern. (location.X + offset − location.X) cancels to
        // the bare offset, and dividing by 57.29578 turns degrees into radians. From east offset x
        // and north offset y it computes lat = x·sin θ + y·cos θ + latitude and longi = x·cos θ −
        // y·sin θ + longitude. Here both offsets are zero, so index 5 is exactly the current
        // location whatever the angle, and it is where the loop starts.
        longi[5] = (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Worked example for index 0 with distancePathSelected 100, numberTurns 4 (d = 0.00025)
        // and rotation 0: lat gains 0.5·d = 0.000125 and longi gains 0.866·d ≈ 0.0002165. With
        // rotation 90 the sine is 1 and the cosine nearly 0, so lat gains 0.0002165 and longi
        // loses 0.000125. Since 0.866² + 0.5² = 1, this corner lies exactly one step from index 5.
        lat[0] = (location.Longitude + distancePathSelected / numberTurns * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.5 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        // The longitude line must use the same two offsets as its latitude line; changing only one
        // of them moves the corner off the hexagon.
        longi[0] = (location.Longitude + distancePathSelected / numberTurns * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.5 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Index 1 keeps the same east offset and rises one full step, forming the vertical east
        // side from 0.5d to 1.5d north.
        lat[1] = (location.Longitude + distancePathSelected / numberTurns * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 1.5 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[1] = (location.Longitude + distancePathSelected / numberTurns * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 1.5 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Index 2 is the top corner, two steps straight north of the start, which puts the
        // hexagon's centre at (0, 1) steps.
        lat[2] = (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 2 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[2] = (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 2 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // West-side corners are written as mirrors. The east offset keeps a plus sign inside the
        // outer negation of lat and gets a minus sign in longi, which together equal the plain
        // formula applied to (−x, y). With rotation 0 this gives lat = latitude + 1.5d and longi =
        // longitude − 0.866d, the reflection of index 1 across the north axis through the start.
        lat[3] = -(                    (location.Longitude + distancePathSelected / numberTurns * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 1.5 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[3] = (location.Longitude - distancePathSelected / numberTurns * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 1.5 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Index 4 mirrors index 0 at (−0.866, 0.5)·d, one step from the start, so the loop 5 → 0 →
        // 1 → 2 → 3 → 4 closes back to index 5 with a last side of length d.
        lat[4] = -(                    (location.Longitude + distancePathSelected / numberTurns * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 0.5 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[4] = (location.Longitude - distancePathSelected / numberTurns * 0.86602540378443 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.5 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        //all the buttons

        //5
        LinePoint[5].Rotation = -rotationPathSelected - 60;
        //4
        LinePoint[4].Rotation = -rotationPathSelected;
        //3
        LinePoint[3].Rotation = 60 +        -rotationPathSelected;
        //2
        LinePoint[2].Rotation = 120 +        -rotationPathSelected;
        //1
        LinePoint[1].Rotation = 180 +        -rotationPathSelected;
        //0
        LinePoint[0].Rotation = 240 +        -rotationPathSelected;
        // The LinePoint rotations set above fall by 60° from one index to the next in loop order
        // (5: −60, 0: 240 ≡ −120, 1: 180, 2: 120, 3: 60, 4: 0), 60° being the turn at each hexagon
        // corner. Each also subtracts rotationPathSelected so the markers turn with the polygon;
        // with rotation 30, index 5 gets −90 and index 4 gets −30.
        return;
    }
    /// <summary>
    /// Fills indices 0..6 with a regular heptagon of side d, starting at the location (index 6) and
    /// running 6 → 0 → 1 → 2 → 3 → 4 → 5. Indices 0–2 lie east of the north axis and 3–5 are their
    /// mirror images in reverse. lat, longi and LinePoint need at least seven entries.
    /// </summary>
    public void Pattern7()//here goes the code for pattern 7...
    {
        //this has to go cw.
        lat[6] = (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        // Zero offsets make index 6 the current location regardless of rotationPathSelected.
        longi[6] = (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // The first side leaves the start at (0.90097, 0.43388)·d. Since 0.90097² + 0.43388² ≈ 1,
        // it is one step long and rises about 25.7° above east, half of the 360/7 ≈ 51.43° turn
        // taken at each corner.
        lat[0] = (location.Longitude + distancePathSelected / numberTurns * 0.90096886790241 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.43388373911755 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[0] = (location.Longitude + distancePathSelected / numberTurns * 0.90096886790241 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.43388373911755 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // From index 0 to (1.12349, 1.40881) is again one step: the differences 0.22252 and
        // 0.97493 square to about 0.0495 and 0.9505.
        lat[1] = (location.Longitude + distancePathSelected / numberTurns * 1.12348980185871 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 1.40881165129938 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[1] = (location.Longitude + distancePathSelected / numberTurns * 1.12348980185871 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 1.40881165129938 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Index 2 and its mirror, index 3, sit 0.5d east and west at the same height of 2.19064d,
        // so the top side between them is level and exactly d long.
        lat[2] = (location.Longitude + distancePathSelected / numberTurns * 0.5 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 2.19064313376741 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[2] = (location.Longitude + distancePathSelected / numberTurns * 0.5 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 2.19064313376741 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Mirror of index 2, using the sign pattern described for the hexagon: with rotation 0 it
        // lands at longitude − 0.5d and latitude + 2.19064d.
        lat[3] = -(                    (location.Longitude + distancePathSelected / numberTurns * 0.5 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 2.19064313376741 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[3] = (location.Longitude - distancePathSelected / numberTurns * 0.5 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 2.19064313376741 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        lat[4] = -(                    (location.Longitude + distancePathSelected / numberTurns * 1.12348980185871 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 1.40881165129938 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[4] = (location.Longitude - distancePathSelected / numberTurns * 1.12348980185871 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 1.40881165129938 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
        
        // Index 5 mirrors index 0 and is the last corner before the loop returns to index 6.
        lat[5] = -(                    (location.Longitude + distancePathSelected / numberTurns * 0.90096886790241 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 0.43388373911755 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[5] = (location.Longitude - distancePathSelected / numberTurns * 0.90096886790241 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.43388373911755 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;
        //all the buttons

        //6
        LinePoint[6].Rotation = -rotationPathSelected - 360.0 / 7.0 * 1.25;
        //5
        LinePoint[5].Rotation = -rotationPathSelected - 360.0 / 7.0 * 0.25;
        //2
        LinePoint[2].Rotation = 360.0 / 7.0 * 2.75 - rotationPathSelected;
        //3
        LinePoint[3].Rotation = 360.0 / 7.0 * 1.75 - rotationPathSelected;
        //4
        LinePoint[4].Rotation = 360.0 / 7.0 * 0.75 - rotationPathSelected;
        //1
        LinePoint[1].Rotation = -rotationPathSelected - 360.0 / 7.0 * 3.25;
        //0
        LinePoint[0].Rotation = -rotationPathSelected - 360.0 / 7.0 * 2.25;
        // In units of 360/7 ≈ 51.43°, the rotations set above are 6: −1.25, 0: −2.25, 1: −3.25, 2:
        // 2.75, 3: 1.75, 4: 0.75, 5: −0.25. Removing a full 7 units (index 2's 2.75 ≡ −4.25) shows
        // each index in loop order is one unit below the one before. With rotation 0, index 6 is
        // about −64.29° and index 5 about −12.86°.
        return;
    }
    /// <summary>
    /// Fills indices 0..7 with a regular octagon of side d, starting at the location (index 7) and
    /// running 7 → 0 → … → 6. Its top corner, index 3, is 2.61313 steps north, so the centre lies
    /// 1.30656 steps north of the start. lat, longi and LinePoint need at least eight entries.
    /// </summary>
    public void Pattern8()//here goes the code for pattern 8...
    {
        //this has to go cw.
        lat[7] = (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        // Index 7 is the location itself because both offsets are zero.
        longi[7] = (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // The first side rises 22.5° above east to (0.92388, 0.38268)·d, whose squares sum to 1.
        lat[0] = (location.Longitude + distancePathSelected / numberTurns * 0.92387953251128 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.38268343236508 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[0] = (location.Longitude + distancePathSelected / numberTurns * 0.92387953251128 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.38268343236508 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Index 1 sits on the 45° diagonal at (1.30656, 1.30656)·d. It is one step from index 0
        // because the differences 0.38268 and 0.92388 again square-sum to 1.
        lat[1] = (location.Longitude + distancePathSelected / numberTurns * 1.30656296487637 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 1.30656296487637 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[1] = (location.Longitude + distancePathSelected / numberTurns * 1.30656296487637 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 1.30656296487637 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Index 2 returns to east offset 0.92388 at height 2.23044, so the side from index 1
        // points 22.5° west of north.
        lat[2] = (location.Longitude + distancePathSelected / numberTurns * 0.92387953251128 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 2.23044249738766 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[2] = (location.Longitude + distancePathSelected / numberTurns * 0.92387953251128 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 2.23044249738766 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // The top corner is written in mirrored form with an east offset of zero, so the mirror
        // leaves it on the north axis: lat = latitude + 2.61313d and longi = longitude when
        // rotation is 0. Apart from the start, it is the only corner that is its own reflection.
        lat[3] = -(                    (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 2.61312592975275 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[3] = (location.Longitude - distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 2.61312592975275 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Indices 4, 5 and 6 mirror indices 2, 1 and 0 in that order, walking back down the west
        // side to the start.
        lat[4] = -(                    (location.Longitude + distancePathSelected / numberTurns * 0.92387953251128 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 2.23044249738766 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[4] = (location.Longitude - distancePathSelected / numberTurns * 0.92387953251128 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 2.23044249738766 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        lat[5] = -(                    (location.Longitude + distancePathSelected / numberTurns * 1.30656296487637 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 1.30656296487637 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[5] = (location.Longitude - distancePathSelected / numberTurns * 1.30656296487637 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 1.30656296487637 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        lat[6] = -(                    (location.Longitude + distancePathSelected / numberTurns * 0.92387953251128 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 0.38268343236508 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[6] = (location.Longitude - distancePathSelected / numberTurns * 0.92387953251128 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.38268343236508 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        //all the buttons

        //7
        LinePoint[7].Rotation = -rotationPathSelected - 360.0 / 8.0 * 1.5;
        //6
        LinePoint[6].Rotation = -rotationPathSelected - 360.0 / 8.0 * 0.5;
        //5
        LinePoint[5].Rotation = 360.0 / 8.0 * 0.5 - rotationPathSelected;
        //2
        LinePoint[2].Rotation = 360.0 / 8.0 * 3.5 - rotationPathSelected;
        //3
        LinePoint[3].Rotation = 360.0 / 8.0 * 2.5 - rotationPathSelected;
        //4
        LinePoint[4].Rotation = 360.0 / 8.0 * 1.5 - rotationPathSelected;
        //1
        LinePoint[1].Rotation = -rotationPathSelected - 360.0 / 8.0 * 3.5;
        //0
        LinePoint[0].Rotation = -rotationPathSelected - 360.0 / 8.0 * 2.5;
        // The rotations set above, in units of 45°, are 7: −1.5, 0: −2.5, 1: −3.5, 2: 3.5, 3: 2.5,
        // 4: 1.5, 5: 0.5, 6: −0.5. Since index 2's 3.5 equals −4.5 after a full turn, each index
        // in loop order sits 45° below the previous one. With rotation 10, index 7 gets −77.5° and
        // index 6 gets −32.5°.
        return;
    }
    /// <summary>
    /// Fills indices 0..11 with a regular twelve-sided polygon of side d, starting at the location
    /// (index 11) and running 11 → 0 → … → 10. Index 5, at 3.86370 steps north, is the far corner,
    /// so the centre is 1.93185 steps north of the start. Indices 0–4 are east of the north axis
    /// and 6–10 mirror them in reverse. lat, longi and LinePoint need at least twelve entries.
    /// </summary>
    public void Pattern9()//here goes the code for pattern 9...
    {
        //this has to go cw.
        lat[11] = (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        // Zero offsets pin index 11 to the current location.
        longi[11] = (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // The first side leaves 15° above east at (0.96593, 0.25882)·d, a vector of length one.
        lat[0] = (location.Longitude + distancePathSelected / numberTurns * 0.96592582628906 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.25881904510252 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[0] = (location.Longitude + distancePathSelected / numberTurns * 0.96592582628906 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.25881904510252 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Each following side turns 30° further: from index 0 to index 1 both differences are
        // about 0.70711, a 45° side of length one.
        lat[1] = (location.Longitude + distancePathSelected / numberTurns * 1.67303260747561 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 0.96592582628906 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[1] = (location.Longitude + distancePathSelected / numberTurns * 1.67303260747561 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.96592582628906 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Index 2 is the eastmost corner at (1.93185, 1.93185)·d, level with the centre.
        lat[2] = (location.Longitude + distancePathSelected / numberTurns * 1.93185165257813 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 1.93185165257813 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[2] = (location.Longitude + distancePathSelected / numberTurns * 1.93185165257813 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 1.93185165257813 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Indices 3 and 4 repeat the east offsets of indices 1 and 0 at heights 2.89778 and
        // 3.60488, climbing the upper east side.
        lat[3] = (location.Longitude + distancePathSelected / numberTurns * 1.67303260747561 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 2.89777747886720 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[3] = (location.Longitude + distancePathSelected / numberTurns * 1.67303260747561 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 2.89777747886720 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        lat[4] = (location.Longitude + distancePathSelected / numberTurns * 0.96592582628906 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 3.60488426005375 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[4] = (location.Longitude + distancePathSelected / numberTurns * 0.96592582628906 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 3.60488426005375 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Index 5 is the far corner straight north on the axis, computed with the plain formula
        // and zero east offset. It is the midpoint of the loop and has no mirror partner.
        lat[5] = (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude + distancePathSelected / numberTurns * 3.86370330515627 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578) + location.Latitude;
        longi[5] = (location.Longitude + distancePathSelected / numberTurns * 0 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 3.86370330515627 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Indices 6 to 10 mirror indices 4 to 0 with the same sign pattern as the smaller
        // polygons, so with rotation 0 index 6 lands at longitude − 0.96593d and latitude +
        // 3.60488d.
        lat[6] = -(                    (location.Longitude + distancePathSelected / numberTurns * 0.96592582628906 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 3.60488426005375 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[6] = (location.Longitude - distancePathSelected / numberTurns * 0.96592582628906 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 3.60488426005375 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        lat[7] = -(                    (location.Longitude + distancePathSelected / numberTurns * 1.67303260747561 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 2.89777747886720 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[7] = (location.Longitude - distancePathSelected / numberTurns * 1.67303260747561 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 2.89777747886720 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        lat[8] = -(                    (location.Longitude + distancePathSelected / numberTurns * 1.93185165257813 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 1.93185165257813 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[8] = (location.Longitude - distancePathSelected / numberTurns * 1.93185165257813 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 1.93185165257813 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        lat[9] = -(                    (location.Longitude + distancePathSelected / numberTurns * 1.67303260747561 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 0.96592582628906 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[9] = (location.Longitude - distancePathSelected / numberTurns * 1.67303260747561 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.96592582628906 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        // Index 10 mirrors index 0 and is the last corner before the loop returns to index 11 with
        // a final side of length d.
        lat[10] = -(                    (location.Longitude + distancePathSelected / numberTurns * 0.96592582628906 * 0.00001 - location.Longitude) * Math.Sin(rotationPathSelected / 57.29578) + (location.Latitude - distancePathSelected / numberTurns * 0.25881904510252 * 0.00001 - location.Latitude) * Math.Cos(rotationPathSelected / 57.29578)) + location.Latitude;
        longi[10] = (location.Longitude - distancePathSelected / numberTurns * 0.96592582628906 * 0.00001 - location.Longitude) * Math.Cos(rotationPathSelected / 57.29578) - (location.Latitude + distancePathSelected / numberTurns * 0.25881904510252 * 0.00001 - location.Latitude) * Math.Sin(rotationPathSelected / 57.29578) + location.Longitude;

        //all the buttons

        //11
        LinePoint[11].Rotation = -rotationPathSelected - 75;
        //10
        LinePoint[10].Rotation = -rotationPathSelected - 46;
        //9
        LinePoint[9].Rotation = -rotationPathSelected - 15;
        //8
        LinePoint[8].Rotation = 15 +        -rotationPathSelected;
        //7
        LinePoint[7].Rotation = 46 +        -rotationPathSelected;
        //6
        LinePoint[6].Rotation = 75 +        -rotationPathSelected;
        //5
        LinePoint[5].Rotation = 105 +        -rotationPathSelected;
        //4
        LinePoint[4].Rotation = 134 +        -rotationPathSelected;
        //3
        LinePoint[3].Rotation = 165 +        -rotationPathSelected;
        //2
        LinePoint[2].Rotation = 195 +        -rotationPathSelected;
        //1
        LinePoint[1].Rotation = 226 +        -rotationPathSelected;
        //0
        LinePoint[0].Rotation = 255 +        -rotationPathSelected;

        // The rotations set above go 11: −75, 0: 255 (≡ −105), 1: 226, 2: 195, 3: 165, 4: 134, 5:
        // 105, 6: 75, 7: 46, 8: 15, 9: −15, 10: −46. In loop order they fall by about 30° per
        // corner, the exterior angle of a twelve-sided polygon, written as whole degrees rather
        // than a 360/12 expression. Each again subtracts rotationPathSelected.
        return;
    }
    #endregion pattern
}
