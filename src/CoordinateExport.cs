/*
 * Resamples a polyline, given as an ordered list of vertices, into points spaced evenly along its
 * whole length. UniformPoints first sums each segment's length with CalcDistance. It then walks
 * the segments again, gives each one a share of maxPoints in proportion to its length, and places
 * that many points on it with CalculatePoint.
 */
using System;
using System.Windows;
using System.Collections.Generic;

namespace GeoCoordinates
{

  public class PointToTime
  {
    public Point Point { set; get; }
    public int Time { set; get; }
  }
  public class CoordinateExport
  {
    public static List<Point> UniformPoints(List<Point> startEndPoints, int maxPoints, List<PointToTime> lstPointsToTime)
    {
      Point? previousPoint = null;
      double totalLength = 0;
      List<Point> result = new List<Point>();

      if (lstPointsToTime != null && lstPointsToTime.Count > 0)
      {
        foreach (PointToTime item in lstPointsToTime)
        {

          foreach (Point p in startEndPoints)
          {
            if (!previousPoint.HasValue)
            {
              previousPoint = p;
            }
            else
            {
              Point start = previousPoint.Value;
              Point end = p;
              Point to = item.Point;
              GeometryHelper.NormalDistanceClipped(ref start, ref end, ref to);

            }
          }

        }
      }


      previousPoint = null;
      foreach (Point p in startEndPoints)
      {
        if (!previousPoint.HasValue)
        {
          previousPoint = p;
        }
        else
        {
          totalLength += CalcDistance(previousPoint.Value, p);
          previousPoint = p;
        }
      }


      previousPoint = null;
      foreach (Point p in startEndPoints)
      {
        if (!previousPoint.HasValue)
        {
          previousPoint = p;
          result.Add(previousPoint.Value);
        }
        else
        {
          var lineLength = CalcDistance(previousPoint.Value, p);

          // maxPoints is an int but totalLength is a double, so the division is floating point and
          // the share can be fractional: with maxPoints 10 and segments of length 3 and 7, the
          // shares are 3.0 and 7.0.
          var pointsInLine = maxPoints / totalLength * lineLength;

          // This simplifies to totalLength / maxPoints, so the spacing is the same on every
          // segment, 1.0 in the example above.
          var distance = (lineLength / pointsInLine);

          // The loop runs while i ≤ pointsInLine. A share of 3.0 adds points at 1, 2 and 3, the
          // last being the segment's end, while a share of 2.5 adds only two points and leaves its
          // end vertex out.
          for (int i = 1; i <= pointsInLine; i++)
          {
            result.Add(CalculatePoint(previousPoint.Value, p, distance * i));

          }


          previousPoint = p;
        }

      }



      return result;
    }

    /// <summary>
    /// Scales the a→b difference vector to the requested length and adds it to a, giving the point
    /// that lies distance along the direction from a to b.
    /// </summary>
    static Point CalculatePoint(Point a, Point b, double distance)
    {
      double tempDiffX = b.X - a.X;
      double tempDiffY = b.Y - a.Y;

      double scale = distance / Math.Sqrt(tempDiffX * tempDiffX + tempDiffY * tempDiffY);

      tempDiffX *= scale;
      tempDiffY *= scale;

      return new Point(a.X + tempDiffX, a.Y + tempDiffY);

    }

    static double CalcDistance(Point a, Point b)
    {
      double tempDiffX = b.X - a.X;
      double tempDiffY = b.Y - a.Y;

      return Math.Sqrt(tempDiffX * tempDiffX + tempDiffY * tempDiffY);
    }

  }
}
