using System;
using System.Windows;
using System.Collections.Generic;

namespace GeoCoordinates.Example
{
  public class Program
  {
    /// <summary>
    /// Resamples a polyline into evenly spaced points and measures a point's distance to a segment.
    /// </summary>
    public static void Main()
    {
      List<Point> polyline = new List<Point> { new Point(0, 0), new Point(4, 0), new Point(4, 6) };
      foreach (Point p in CoordinateExport.UniformPoints(polyline, 5, null))
      {
        Console.WriteLine("point {0}, {1}", p.X, p.Y);
      }

      Point start = new Point(0, 0);
      Point end = new Point(4, 0);
      Point to = new Point(7, 4);
      Console.WriteLine("distance of (7, 4) to segment (0, 0)-(4, 0): {0}", GeometryHelper.NormalDistanceClipped(ref start, ref end, ref to));
    }
  }
}
