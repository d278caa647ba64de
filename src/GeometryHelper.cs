/*
 * Static 2D geometry helpers on WPF Point values, with all angles in radians. Angle helpers built
 * on Math.Atan2 feed the measuring and snapping methods. SmallAngle decides in
 * NormalDistanceClipped whether a point projects inside a segment. NearestNormal, which also uses
 * SmallAngle, supplies the foot of the perpendicular to NormalDistance and NormalCenter. Point
 * arguments are mostly passed by ref, but only Translate and Scale write to them.
 */
using System;
using System.Windows;

namespace GeoCoordinates
{
  public static class GeometryHelper
  {
    #region CONSTANT
    #region ANGULAR
    public const double CIRCLE = Math.PI * 2; // 360 degree
    public const double HALF_CIRCLE = Math.PI; // 180 degree
    public const double QUADRANT = Math.PI / 2; // 90 degree
    public const double HALF_QUADRANT = Math.PI / 4; // 45 degree
    public const double QUARTER_QUADRANT = Math.PI / 8; // 22.5 degree
    #endregion
    #endregion

    #region GEOMETRY_OPERATIONS
    /// <summary>
    /// Both methods change the caller's Point in place through ref; Scale multiplies about the
    /// origin (0,0), not about any other centre.
    /// </summary>
    public static void Translate(ref Point P, double X, double Y) { P.X += X; P.Y += Y; }
    public static void Scale(ref Point P, double Scale) { P.X *= Scale; P.Y *= Scale; }
    public static Point PointCenter(ref Point PointA, ref Point PointB)
    {
      return new Point((PointA.X + PointB.X) / 2, (PointA.Y + PointB.Y) / 2);
    }
    public static double PointDistance(ref Point PointA, ref Point PointB)
    {
      return Math.Sqrt(Math.Pow(PointA.X - PointB.X, 2) + Math.Pow(PointA.Y - PointB.Y, 2));
    }
    /// <summary>
    /// Quarter-turn rotation of a direction vector, (x,y) → (y,−x); RotateCounterClockwise below
    /// applies the inverse, (x,y) → (−y,x).
    /// </summary>
    private static void RotateClockwise(ref double SlopeX, ref double SlopeY)
    {
      double temp = SlopeX;
      SlopeX = SlopeY;
      SlopeY = -temp;
    }
    private static void RotateCounterClockwise(ref double SlopeX, ref double SlopeY)
    {
      double temp = SlopeX;
      SlopeX = -SlopeY;
      SlopeY = temp;
    }
    /// <summary>
    /// Normalizes the directions of Center−A and Center−B into [0, 2π) and returns B's angle minus
    /// A's, wrapped into [0, 2π). Because both vectors point the same way relative to Center, the
    /// result equals the turn from A to B around Center.
    /// </summary>
    public static double ClockwiseAngle(ref Point Center, ref Point PointA, ref Point PointB)
    {
      double AtoC, BtoC;
      AtoC = Math.Atan2(Center.Y - PointA.Y, Center.X - PointA.X); // Calculate angle
      BtoC = Math.Atan2(Center.Y - PointB.Y, Center.X - PointB.X);
      if (AtoC < 0)
        AtoC += CIRCLE; // Convert negative angle into positive
      if (BtoC < 0)
        BtoC += CIRCLE; // Convert negative angle into positive
      double diffSlopeAngle = BtoC - AtoC; // Calculate Clockwise angle of B
      if (diffSlopeAngle < 0)
        diffSlopeAngle += CIRCLE; // Convert negative angle into positive
      return diffSlopeAngle;
    }
    /// <summary>
    /// Returns the unsigned angle at Center between A and B, in [0, π]. The while loop makes AtoC ≥
    /// BtoC, so the difference lies in [0, 2π), and anything over π is replaced by its complement.
    /// </summary>
    public static double SmallAngle(ref Point Center, ref Point PointA, ref Point PointB)
    {
      double AtoC, BtoC;
      AtoC = Math.Atan2(Center.Y - PointA.Y, Center.X - PointA.X); // Calculate angle
      BtoC = Math.Atan2(Center.Y - PointB.Y, Center.X - PointB.X);
      while (AtoC < BtoC) AtoC += CIRCLE;
      double diffSlopeAngle = Math.Abs(AtoC - BtoC); // Calculate Clockwise angle of B
      if (diffSlopeAngle > HALF_CIRCLE)
        return (CIRCLE - diffSlopeAngle);
      else
        return diffSlopeAngle;
    }
    /// <summary>
    /// Folds LineAngle into [0, π/2], so SnapAngle can treat all four quadrants alike.
    /// </summary>
    private static double QuadrantAngle(ref Point Center, ref Point PointA)
    {
      double AtoC;
      AtoC = LineAngle(ref Center, ref PointA); // Calculate angle
      while (AtoC > QUADRANT) AtoC -= QUADRANT;
      while (AtoC < 0) AtoC += QUADRANT;
      return AtoC;
    }
    /// <summary>
    /// Direction from Center to PointA, measured like Atan2 but moved into [0, 2π).
    /// </summary>
    public static double LineAngle(ref Point Center, ref Point PointA)
    {
      double AtoC;
      AtoC = Math.Atan2(PointA.Y - Center.Y, PointA.X - Center.X); // Calculate angle
      if (AtoC < 0)
        return CIRCLE + AtoC; // Convert negative angle into positive
      else
        return AtoC;
    }
    /// <summary>
    /// True when the angle from B to A, in increasing-Atan2 order around Center and normalized into
    /// [0, 2π), is larger than π.
    /// </summary>
    public static Boolean IsClockwiseSmaller(ref Point Center, ref Point PointA, ref Point PointB)
    {
      double AtoC, BtoC;
      AtoC = Math.Atan2(Center.Y - PointA.Y, Center.X - PointA.X); // Calculate angle
      BtoC = Math.Atan2(Center.Y - PointB.Y, Center.X - PointB.X);
      while (AtoC < BtoC) AtoC += CIRCLE;
      double diffSlopeAngle = AtoC - BtoC; // Calculate Clockwise angle of B
      return (diffSlopeAngle > HALF_CIRCLE);
    }
    /// <summary>
    /// Snaps Point to the nearest multiple of 45° around Center while keeping one coordinate
    /// offset. Centre (0,0) and point (10,4) fold to about 21.8°, below 22.5°, so the smaller
    /// component is zeroed, giving (10,0). Point (10,6) folds to about 31°, so both components take
    /// the smaller magnitude 6, giving (6,6).
    /// </summary>
    public static Point SnapAngle(ref Point Center, ref Point Point)
    {
      double SlopeX, SlopeY, SlopeAngle;
      SlopeX = Center.X - Point.X;
      SlopeY = Center.Y - Point.Y;
      SlopeAngle = QuadrantAngle(ref Center, ref Point);
      if (SlopeAngle >= QUARTER_QUADRANT && SlopeAngle <= QUARTER_QUADRANT * 3)
      {
        double halfdiag = Math.Min(Math.Abs(SlopeX), Math.Abs(SlopeY));
        SlopeX = Math.Sign(SlopeX) * halfdiag;
        SlopeY = Math.Sign(SlopeY) * halfdiag;
      }
      else
      {
        if (Math.Abs(SlopeX) > Math.Abs(SlopeY))
          SlopeY = 0;
        else
          SlopeX = 0;
      }
      return new Point(Center.X - SlopeX, Center.Y - SlopeY);
    }
    /// <summary>
    /// Both base angles are at most 90° only when the perpendicular from To lands between the
    /// endpoints. Otherwise the nearest point on the segment is one of the endpoints.
    /// </summary>
    public static double NormalDistanceClipped(ref Point StartPoint, ref Point EndPoint, ref Point To)
    {
      // Cut off the normal to the size of line segment
      if (GeometryHelper.SmallAngle(ref StartPoint, ref EndPoint, ref To) <= GeometryHelper.QUADRANT
        && GeometryHelper.SmallAngle(ref EndPoint, ref StartPoint, ref To) <= GeometryHelper.QUADRANT)
      {
        // Find distance to the normal of the segment line
        return GeometryHelper.NormalDistance(ref StartPoint, ref EndPoint, ref To);
      }
      else
        return Math.Min(GeometryHelper.PointDistance(ref StartPoint, ref To), GeometryHelper.PointDistance(ref EndPoint, ref To));
    }
    private static double NormalDistance(ref Point StartPoint, ref Point EndPoint, ref Point To)
    {
      Point result;
      result = NearestNormal(ref StartPoint, ref EndPoint, ref To);
      return GeometryHelper.PointDistance(ref result, ref To);

    }
    /// <summary>
    /// Builds a point at the segment's midpoint, raised along the unit normal by Approximate's
    /// perpendicular distance from the line. The normal comes from rotating the End→Start vector a
    /// quarter turn, and IsClockwiseSmaller on End and Approximate around Start picks the direction
    /// of that rotation.
    /// </summary>
    public static Point NormalCenter(ref Point StartPoint, ref Point EndPoint, ref Point Approximate)
    {
      Point midPoint = GeometryHelper.PointCenter(ref StartPoint, ref EndPoint);
      double lineLength = GeometryHelper.PointDistance(ref StartPoint, ref EndPoint);
      // A is StartPoint and B is EndPoint and C is Approximate point
      double AtoBx = StartPoint.X - EndPoint.X;
      double AtoBy = StartPoint.Y - EndPoint.Y;
      if (IsClockwiseSmaller(ref StartPoint, ref EndPoint, ref Approximate))
      {
        GeometryHelper.RotateClockwise(ref AtoBx, ref AtoBy);
        // Normal from A to B
      }
      else
      {
        GeometryHelper.RotateCounterClockwise(ref AtoBx, ref AtoBy);
        // Normal from A to B
      }
      Point result;
      result = NearestNormal(ref StartPoint, ref EndPoint, ref Approximate);
      double normalDistance = GeometryHelper.PointDistance(ref result, ref Approximate);
      Point normalPoint = new Point(midPoint.X + AtoBx / lineLength * normalDistance, midPoint.Y + AtoBy / lineLength * normalDistance);
      return normalPoint;
    }
    /// <summary>
    /// Intersects the perpendicular bisectors of AB and BC using their slopes. For A(0,0), B(1,1),
    /// C(2,0), the slopes are 1 and −1, which gives X 1 and Y 0, so the centre (1,0) is 1 from all
    /// three points. The slopes are finite only when xDelta_a and xDelta_b are non-zero.
    /// </summary>
    public static Point CenterOfCircle(ref Point A, ref Point B, ref Point C)
    {
      double yDelta_a = B.Y - A.Y;
      double xDelta_a = B.X - A.X;
      double yDelta_b = C.Y - B.Y;
      double xDelta_b = C.X - B.X;

      Point center = new Point();

      double aSlope = yDelta_a / xDelta_a;
      double bSlope = yDelta_b / xDelta_b;
      center.X = (aSlope * bSlope * (A.Y - C.Y) + bSlope * (A.X + B.X)
          - aSlope * (B.X + C.X)) / (2 * (bSlope - aSlope));
      center.Y = -1 * (center.X - (A.X + B.X) / 2) / aSlope + (A.Y + B.Y) / 2;

      return center;
    }
    /// <summary>
    /// Projects Approximate onto the line. The cosine of the angle at EndPoint, times
    /// |End−Approximate|, is the signed length along End→Start. For Start (0,0), End (4,0),
    /// Approximate (1,3): angle 45°, projection 3, ratio 0.75, result (1,0). An obtuse angle gives
    /// a negative ratio and a point beyond End.
    /// </summary>
    private static Point NearestNormal(ref Point StartPoint, ref Point EndPoint, ref Point Approximate)
    {
      // Dot product C to A to B
      double length1 = GeometryHelper.PointDistance(ref StartPoint, ref EndPoint);
      double Slopelength = GeometryHelper.PointDistance(ref EndPoint, ref Approximate);
      double Angle1 = GeometryHelper.SmallAngle(ref EndPoint, ref StartPoint, ref Approximate);
      double projection1 = Math.Cos(Angle1) * Slopelength;
      double NormalRatio = projection1 / length1;

      // Find the nearest point on the normal
      double NormalX, NormalY;
      NormalX = EndPoint.X + (StartPoint.X - EndPoint.X) * NormalRatio;
      NormalY = EndPoint.Y + (StartPoint.Y - EndPoint.Y) * NormalRatio;
      return new Point(NormalX, NormalY);
    }
    #endregion
    #region GEOMETRY_CONSTRUCTION
    /// <summary>
    /// Polar offset: moves Position by Length in direction Angle using cos for X and sin for Y.
    /// </summary>
    public static Point ShiftPoint(ref Point Position, double Angle, double Length)
    {
      // Calculate adjancent slope X (cos) and slope Y (sin)
      double adjacentSlopeX = Math.Cos(Angle) * Length;
      double adjacentSlopeY = Math.Sin(Angle) * Length;
      // Find the point on the given angle and distance
      return new Point(Position.X + adjacentSlopeX, Position.Y + adjacentSlopeY);
    }
    /// <summary>
    /// Converts P to distance and LineAngle about Origin, adds Angle, and converts back with
    /// ShiftPoint, which uses the same Atan2 angle convention.
    /// </summary>
    public static Point RotatePoint(ref Point Origin, ref Point P, double Angle)
    {
      // Calculate point distance and angle
      double dist = GeometryHelper.PointDistance(ref Origin, ref P);
      double ang = GeometryHelper.LineAngle(ref Origin, ref P);
      double newAngle = ang + Angle; // Rotate the angle
      return GeometryHelper.ShiftPoint(ref Origin, newAngle, dist); // Find the point on the given angle and distance
    }
    #endregion

    public static Point Normal(ref Point StartPoint, ref Point EndPoint, ref Point Approximate)
    {
      // https://stackoverflow.com/questions/1811549/perpendicular-on-a-line-from-a-given-point
      Point point1 = StartPoint;
      // Solves the two lines in A·x + B·y = C form by Cramer's rule. p4 is p3 offset by the
      // direction rotated a quarter turn, so line p3–p4 is perpendicular to the segment's line,
      // and their intersection is the foot of the perpendicular from Approximate.
      Point point2 = EndPoint;
      Vector lineSlope = point2 - point1;
      Point p3 = Approximate;
      Point p4 = new Point(p3.X - lineSlope.Y, p3.Y + lineSlope.X);
      double A1 = point2.Y - point1.Y;
      double B1 = point1.X - point2.X;
      double C1 = A1 * point1.X + B1 * point1.Y;
      double A2 = p4.Y - p3.Y;
      double B2 = p3.X - p4.X;
      double C2 = A2 * p3.X + B2 * p3.Y;
      double detA = A1 * B2 - A2 * B1;
      double detc1c2 = B2 * C1 - B1 * C2;
      double detaC2c1 = A1 * C2 - A2 * C1;
      double lineIntersectionX = detc1c2 / detA;
      double lineIntersectionY = detaC2c1 / detA;
      return new Point(lineIntersectionX, lineIntersectionY);
    }
  }
}
