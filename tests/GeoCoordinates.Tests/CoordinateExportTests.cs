/*
 * Checks UniformPoints on sample polylines: spacing set by total length over the count, shortened
 * per-segment output, no effect from the PointsToTime list, and a one-point line returned as is.
 */
using System.Collections.Generic;
using System.Windows;
using Xunit;

namespace GeoCoordinates.Tests
{
  public class CoordinateExportTests
  {
    static List<Point> OnXAxis(params double[] xs)
    {
      var points = new List<Point>();
      foreach (double x in xs)
        points.Add(new Point(x, 0));
      return points;
    }

    [Fact]
    public void UniformPointsSpacesPointsByTotalLength()
    {
      GeometryHelperTests.AssertPoints(OnXAxis(0, 2, 4, 6, 8, 10), CoordinateExport.UniformPoints(OnXAxis(0, 4, 10), 5, null));
    }

    [Fact]
    public void UniformPointsTruncatesEachSegmentCount()
    {
      // Length 10 over a count of 4 gives spacing 2.5, but it restarts at the vertex 3, giving 5.5
      // rather than 5, and only four points come back, none at the end 10.
      GeometryHelperTests.AssertPoints(OnXAxis(0, 2.5, 5.5, 8), CoordinateExport.UniformPoints(OnXAxis(0, 3, 10), 4, null));
    }

    [Fact]
    public void UniformPointsIgnoresPointsToTime()
    {
      var line = new List<Point> { new Point(0, 0), new Point(0, 3), new Point(4, 3) };
      var times = new List<PointToTime> { new PointToTime { Point = new Point(1, 1), Time = 5 } };
      Assert.Equal(CoordinateExport.UniformPoints(line, 7, null), CoordinateExport.UniformPoints(line, 7, times));
    }

    [Fact]
    public void UniformPointsOfSinglePointIsThatPoint()
    {
      var line = new List<Point> { new Point(2, 3) };
      Assert.Equal(line, CoordinateExport.UniformPoints(line, 5, null));
    }
  }
}
