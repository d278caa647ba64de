/*
 * Checks GeometryHelper's point, angle, projection and circle functions against hand-worked
 * coordinates, comparing doubles to nine decimal places with angles in radians via Degree.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Xunit;

namespace GeoCoordinates.Tests
{
  public class GeometryHelperTests
  {
    const double Degree = Math.PI / 180;

    /// <summary>
    /// CoordinateExportTests uses this too; the count check runs first, so a length mismatch fails
    /// before any index goes out of range.
    /// </summary>
    internal static void AssertPoints(List<Point> expected, List<Point> actual)
    {
      Assert.Equal(expected.Count, actual.Count);
      for (int i = 0; i < expected.Count; i++)
        AssertPoint(expected[i].X, expected[i].Y, actual[i]);
    }

    static void AssertPoint(double x, double y, Point actual)
    {
      Assert.Equal(x, actual.X, 9);
      Assert.Equal(y, actual.Y, 9);
    }

    static Point Direction(double degrees)
    {
      // Both parts are negated, so the point sits opposite the given angle: 350 and 10 land at
      // 170° and 190°, 20° apart.
      return new Point(-Math.Cos(degrees * Degree), -Math.Sin(degrees * Degree));
    }

    [Fact]
    public void PointOperations()
    {
      Point a = new Point(1, 2), b = new Point(4, 6);
      Assert.Equal(5, GeometryHelper.PointDistance(ref a, ref b));
      AssertPoint(2.5, 4, GeometryHelper.PointCenter(ref a, ref b));
      // Translate and Scale change a in place through ref; Scale multiplies both coordinates, so
      // (3, 1) becomes (6, 2).
      GeometryHelper.Translate(ref a, 2, -1);
      AssertPoint(3, 1, a);
      GeometryHelper.Scale(ref a, 2);
      AssertPoint(6, 2, a);
    }

    [Fact]
    public void Angles()
    {
      Point center = new Point(0, 0), east = new Point(1, 0), north = new Point(0, 1), south = new Point(0, -1);
      Assert.Equal(270 * Degree, GeometryHelper.LineAngle(ref center, ref south), 9);
      // Swapping the two arms turns 90° into its complement, 270°.
      Assert.Equal(90 * Degree, GeometryHelper.ClockwiseAngle(ref center, ref east, ref north), 9);
      Assert.Equal(270 * Degree, GeometryHelper.ClockwiseAngle(ref center, ref north, ref east), 9);
      Point a = Direction(350), b = Direction(10);
      Assert.Equal(20 * Degree, GeometryHelper.SmallAngle(ref center, ref a, ref b), 9);
      Assert.Equal(20 * Degree, GeometryHelper.SmallAngle(ref center, ref b, ref a), 9);
    }

    [Fact]
    public void IsClockwiseSmallerTellsTheSideOfTheLine()
    {
      Point start = new Point(0, 0), end = new Point(2, 1), above = new Point(1, 1), below = new Point(1, -1);
      // Against the direction (2, 1), (1, 1) gives cross product 2·1 − 1·1 = 1 and (1, -1) gives
      // −3: opposite sides.
      Assert.True(GeometryHelper.IsClockwiseSmaller(ref start, ref end, ref above));
      Assert.False(GeometryHelper.IsClockwiseSmaller(ref start, ref end, ref below));
    }

    [Fact]
    public void SnapAngle()
    {
      Point center = new Point(0, 0), diagonal = new Point(4, 3), steepDiagonal = new Point(-3, -4), nearAxis = new Point(-1, 4);
      // (4, 3) lies about 37° off the x axis and goes to the diagonal as (3, 3); (-1, 4) lies
      // about 14° off the y axis and goes onto it as (0, 4).
      AssertPoint(3, 3, GeometryHelper.SnapAngle(ref center, ref diagonal));
      AssertPoint(-3, -3, GeometryHelper.SnapAngle(ref center, ref steepDiagonal));
      AssertPoint(0, 4, GeometryHelper.SnapAngle(ref center, ref nearAxis));
    }

    [Fact]
    public void NormalDistanceClipped()
    {
      Point start = new Point(0, 0), end = new Point(4, 0), inside = new Point(1, 3), beyond = new Point(7, 4);
      // The foot of (1, 3) is (1, 0), inside the segment, giving 3; the foot of (7, 4) is (7, 0),
      // past the end, so (4, 0) is used: √(9 + 16) = 5.
      Assert.Equal(3, GeometryHelper.NormalDistanceClipped(ref start, ref end, ref inside), 9);
      Assert.Equal(5, GeometryHelper.NormalDistanceClipped(ref start, ref end, ref beyond), 9);
    }

    [Fact]
    public void NormalFallsOnTheInfiniteLine()
    {
      Point start = new Point(0, 0), end = new Point(2, 2), outside = new Point(6, 2);
      AssertPoint(4, 4, GeometryHelper.Normal(ref start, ref end, ref outside));
    }

    [Fact]
    public void NormalCenterOnEachSide()
    {
      Point start = new Point(0, 0), end = new Point(2, 2), above = new Point(0, 2), below = new Point(3, 1);
      // Both expected points lie on the perpendicular through the center (1, 1), at each input's
      // distance √2 from the line, on that input's side.
      AssertPoint(0, 2, GeometryHelper.NormalCenter(ref start, ref end, ref above));
      AssertPoint(2, 0, GeometryHelper.NormalCenter(ref start, ref end, ref below));
    }

    [Fact]
    public void CenterOfCircle()
    {
      Point a = new Point(4, 6), b = new Point(5, -1), c = new Point(-4, 2);
      // Each input is 5 from (1, 2): offsets (3, 4), (4, -3) and (-5, 0).
      AssertPoint(1, 2, GeometryHelper.CenterOfCircle(ref a, ref b, ref c));
    }

    [Fact]
    public void ShiftAndRotatePoint()
    {
      Point position = new Point(1, 1), p = new Point(3, 1);
      // ShiftPoint moves 2 toward 90°, that is +y; RotatePoint turns p's offset (2, 0) by 90° to
      // (0, 2); both reach (1, 3).
      AssertPoint(1, 3, GeometryHelper.ShiftPoint(ref position, 90 * Degree, 2));
      AssertPoint(1, 3, GeometryHelper.RotatePoint(ref position, ref p, 90 * Degree));
    }
  }
}
