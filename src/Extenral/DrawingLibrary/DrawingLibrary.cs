/*
 * Holds integer 2D geometry helpers for drawing diagrams: a two-point Line, point conversions,
 * distances, segment and rectangle intersection, angles, and placement of points along a polyline.
 * Point.Empty, which is (0,0), is used throughout as the "no result" value, and an endpoint at
 * (0,0) counts as unset. The polyline helpers walk the segments by length, place a point with
 * GetPointFromDistance, and report the slope from CalculateAngleInRadians in degrees.
 * DrawRoundRectangle builds and strokes a GDI+ path on its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BraroBex.Extenral.DrawingLibrary {
    /// <summary>
    /// The start point is fixed at construction, and only the end point can be changed afterwards.
    /// </summary>
    public class Line {
        private Point _BeginPoint;
        private Point _EndPoint;

        public Line(Point BeginPoint, Point EndPoint) {
            this._BeginPoint = BeginPoint;
            this._EndPoint = EndPoint;
        }
        public Point BeginPoint {
            get {
                return _BeginPoint;
            }
        }
        public Point EndPoint {
            get {
                return _EndPoint;
            }
            set {
                this._EndPoint = value;
            }
        }
        public override string ToString() {
            return "BeginPoint:" + this._BeginPoint + " EndPoint:" + this._EndPoint;
        }
    }

    public class Utils {
        public static PointF PointToF(Point p) {
            return new PointF(p.X, p.Y);
        }

        /// <summary>
        /// Each coordinate is truncated toward zero, so (2.7, -2.7) becomes (2, -2).
        /// </summary>
        public static Point PointFromF(PointF p) {
            return new Point((int)p.X, (int)p.Y);
        }

        /// <summary>
        /// Returns End for Start, and Start for any other value.
        /// </summary>
        public static EndPoint OtherEndpoint(EndPoint which) {
            return (which == EndPoint.Start ?
                EndPoint.End : EndPoint.Start);
        }

        public static float Distance(Point p1, Point p2) {
            double dx = p1.X - p2.X;
            double dy = p1.Y - p2.Y;

            return (float)Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
        }

        public static int Area(Rectangle rect) {
            return rect.Width * rect.Height;
        }

        /// <summary>
        /// Integer division rounds down for positive sizes, so a 5x5 rectangle at (0,0) has its
        /// center at (2,2).
        /// </summary>
        public static Point CenterOfRectangle(Rectangle rect) {
            return new Point(rect.Left + (rect.Width / 2),
                rect.Top + (rect.Height / 2));
        }

        ///<summary>
        ///Calculates intersection points of the given Line with the edges of the given Rectangle.
        ///returns Point.Empty if no intersections are found.
        ///</summary>
        public static Point CalculateIntersection(Line line, Rectangle rect) {
            // An empty rectangle is rejected. Otherwise the edges are tried in the order top,
            // left, right, bottom, and the first intersection found is returned. Right and Bottom
            // are Left+Width and Top+Height.
            if (rect == System.Drawing.Rectangle.Empty) {
                throw new System.ArgumentException("Null Object");
            }

            Point upLeft = new Point(rect.Left, rect.Top);
            Point upRight = new Point(rect.Right, rect.Top);
            Point downLeft = new Point(rect.Left, rect.Bottom);
            Point downRight = new Point(rect.Right, rect.Bottom);

            Line upper = new Line(upLeft, upRight);
            Line left = new Line(upLeft, downLeft);
            Line right = new Line(upRight, downRight);
            Line bottom = new Line(downLeft, downRight);

            Point result;
            result = Point.Empty;

            if (result.IsEmpty == true) {
                result = CalculateIntersection(line, upper);
            }
            if (result.IsEmpty == true) {
                result = CalculateIntersection(line, left);
            }
            if (result.IsEmpty == true) {
                result = CalculateIntersection(line, right);
            }
            if (result.IsEmpty == true) {
                result = CalculateIntersection(line, bottom);
            }

            return result;
        }

        /// <summary>
        /// Intersects two line segments and returns Point.Empty for zero-length segments, segments
        /// with an endpoint at (0,0), segments of equal angle, and segments that do not meet.
        /// </summary>
        public static Point CalculateIntersection(Line line1, Line line2) {
            if (Distance(line1.BeginPoint, line1.EndPoint) == 0f || Distance(line2.BeginPoint, line2.EndPoint) == 0f) {
                return Point.Empty;
            }
            // Any endpoint equal to (0,0) is treated as unset and gives no intersection.
            if (line1.BeginPoint == Point.Empty || line1.EndPoint == Point.Empty ||
                line2.BeginPoint == Point.Empty || line2.EndPoint == Point.Empty) {
                return Point.Empty;
            }
            // Only segments pointing the same way have equal angles. Parallel segments pointing
            // opposite ways, such as 0.927 and 4.069 radians, pass this test and are caught by the
            // Denr check below.
            if (CalculateAngleInRadians(line1) == CalculateAngleInRadians(line2)) {
                return Point.Empty;
            }

            // Each segment is reordered so it starts at its smaller X, or at its smaller Y when X
            // is equal, which keeps the results below the same whatever the input order.
            Point p1 = NormalizeBeginPoint(line1.BeginPoint, line1.EndPoint);
            Point p2 = NormalizeEndPoint(line1.BeginPoint, line1.EndPoint);
            Point q1 = NormalizeBeginPoint(line2.BeginPoint, line2.EndPoint);
            Point q2 = NormalizeEndPoint(line2.BeginPoint, line2.EndPoint);

            // These are the parametric numerators and the shared denominator. For (1,1)-(5,5)
            // against (1,5)-(5,1), both numerators are -16 and Denr is -32.
            int Ua_Numr = (q2.X - q1.X) * (p1.Y - q1.Y) - (q2.Y - q1.Y) * (p1.X - q1.X);
            int Ub_Numr = (p2.X - p1.X) * (p1.Y - q1.Y) - (p2.Y - p1.Y) * (p1.X - q1.X);
            int Denr = (q2.Y - q1.Y) * (p2.X - p1.X) - (q2.X - q1.X) * (p2.Y - p1.Y);

            // A zero denominator means the segments are parallel, and zero numerators as well mean
            // they lie on the same line.
            if (Denr == 0) {
                if (Ua_Numr == 0 && Ub_Numr == 0) {
                    Point a1 = NormalizeBeginPoint(line1.BeginPoint, line1.EndPoint);
                    Point a2 = NormalizeBeginPoint(line2.BeginPoint, line2.EndPoint);
                    // For segments on the same line, the result is whichever of the two normalized
                    // start points comes later in X-then-Y order.
                    return NormalizeEndPoint(a1, a2);
                } else {
                    return Point.Empty;
                }
            }

            // ua is the fraction along the first segment and ub the fraction along the second. In
            // the example, both are 0.5.
            double ua = Ua_Numr / (double)Denr;
            double ub = Ub_Numr / (double)Denr;

            // Both fractions must lie in [0,1] for the point to fall on both segments. In the
            // example this gives (1+0.5*4, 1+0.5*4) = (3,3).
            if (0 <= ua && ua <= 1 && 0 <= ub && ub <= 1) {
                //Intersection Found
                return new Point {
                    X = (int)(p1.X + ua * (p2.X - p1.X)),
                    Y = (int)(p1.Y + ua * (p2.Y - p1.Y))
                };
            }

            return Point.Empty;
        }

        /// <summary>
        /// Throws for an endpoint at (0,0) or for a zero-length line.
        /// </summary>
        public static double CalculateAngleInRadians(Line line) {
            if (line.BeginPoint == Point.Empty || line.EndPoint == Point.Empty) {
                throw new System.ArgumentException("Invalid line end points");
            }

            double dist = Distance(line.BeginPoint, line.EndPoint);

            if (dist == 0.0f) {
                throw new System.ArgumentException("Can't calculate angle for zero-length line");
            }

            // The asin of rise over length lies in [-π/2, π/2]. The value passes through float, so
            // its precision is reduced. For (1,1) to (4,5), asin(4/5) is about 0.927.
            double ret = (float)Math.Asin((line.EndPoint.Y - line.BeginPoint.Y) / dist);

            // The angle is mirrored for leftward lines: for (1,1) to (-2,5) it becomes π-0.927,
            // about 2.214. In screen coordinates Y grows downward.
            if (line.EndPoint.X < line.BeginPoint.X) {
                ret = Math.PI - ret;
            }
            return ret;
        }

        /// <summary>
        /// 180 degrees gives (180/360)·2π = π.
        /// </summary>
        public static double DegreesToRadians(double degrees) {
            const double k = 2.0 * Math.PI;

            return (degrees / 360.0) * k;
        }

        public static double RadiansToDegrees(double radians) {
            const double k = 2.0 * Math.PI;

            return 360.0 * (radians / k);
        }

        private static Line NormalizeLine(Line line) {
            Point p1 = NormalizeBeginPoint(line.BeginPoint, line.EndPoint);
            Point p2 = NormalizeEndPoint(line.BeginPoint, line.EndPoint);

            return new Line(p1, p2);
        }

        /// <summary>
        /// Returns the point with the smaller X, or the smaller Y when X is equal, and p1 when the
        /// points are the same.
        /// </summary>
        private static Point NormalizeBeginPoint(Point p1, Point p2) {
            if (p1.X < p2.X) {
                return p1;
            } else if (p1.X > p2.X) {
                return p2;
            } else if (p1.Y < p2.Y) {
                return p1;
            } else if (p1.Y > p2.Y) {
                return p2;
            } 
            return p1;
        }

        /// <summary>
        /// Mirrors NormalizeBeginPoint by returning the other point, and returns p2 when the points
        /// are the same.
        /// </summary>
        private static Point NormalizeEndPoint(Point p1, Point p2) {
            if (p1.X < p2.X) {
                return p2;
            } else if (p1.X > p2.X) {
                return p1;
            } else if (p1.Y < p2.Y) {
                return p2;
            } else if (p1.Y > p2.Y) {
                return p1;
            } 
            return p2;
        }

        /// <summary>
        /// Atan2 of start minus end points from end back to start, so the negated offsets move from
        /// startPoint toward endPoint. For (2,2) toward (2,12) with distance 4, the result is
        /// (2,6). Each offset is truncated toward zero.
        /// </summary>
        public static Point GetPointFromDistance(Point startPoint, Point endPoint, float distance) {
            double alpha = Math.Atan2(startPoint.Y - endPoint.Y, startPoint.X - endPoint.X);
            double cosAlpha = Math.Cos(alpha);
            double sinAlpha = Math.Sin(alpha);

            int endx = startPoint.X + (int)(-distance * cosAlpha);
            int endy = startPoint.Y + (int)(-distance * sinAlpha);

            return new Point(endx, endy);
        }

        /// <summary>
        /// Adding π and then negating gives startPoint plus distance times (cos θ, sin θ). With θ=0
        /// and distance 5, X grows by 5.
        /// </summary>
        public static Point GetPointFromDistance(Point startPoint, double slopeAngle, float distance) {
            slopeAngle = Math.PI + slopeAngle;
            double cosAlpha = Math.Cos(slopeAngle);
            double sinAlpha = Math.Sin(slopeAngle);

            int endx = startPoint.X + (int)(-distance * cosAlpha);
            int endy = startPoint.Y + (int)(-distance * sinAlpha);

            return new Point(endx, endy);
        }

        /// <summary>
        /// The method walks the polyline to half its total length and returns the point reached,
        /// with the slope of that segment in degrees. For (10,10), (10,20), (30,20) the total is
        /// 30. Half of that is 15, which leaves 5 after the first segment, so the result is (15,20)
        /// at 0 degrees.
        /// </summary>
        public static Point GetMiddlePointPosition(List<Point> points, out double degree) {
            float totalDistance = 0;
            for (int i = 0; i < points.Count - 1; i++) {
                totalDistance += Distance(points[i], points[i + 1]);
            }
            float middleLengthX = totalDistance / 2.0f;
            for (int i = 0; i < points.Count - 1; i++) {
                float distance = Distance(points[i], points[i + 1]);
                // When the remaining length equals the segment length exactly, this segment is
                // used and the point lands on its end.
                if (middleLengthX > distance) {
                    middleLengthX = middleLengthX - distance;
                } else {
                    distance = middleLengthX;
                    Point point = GetPointFromDistance(points[i], points[i + 1], distance);
                    double slopeAngle = Utils.CalculateAngleInRadians(new Line(points[i], points[i + 1]));

                    double degrees = RadiansToDegrees(slopeAngle);
                    degree = degrees;
                    return point;
                }
            }
            // Reached when there are fewer than two points or no segment is chosen, and gives
            // (0,0) with 0 degrees.
            degree = 0;
            Point result = new Point();
            return result;
        }

        public static Point GetBeginPointPosition(List<Point> points, out double degree) {
            float totalDistance = 0;
            for (int i = 0; i < points.Count - 1; i++) {
                totalDistance += Distance(points[i], points[i + 1]);
            }
            // Uses the same walk as GetMiddlePointPosition but stops at one fifteenth of the total
            // length.
            float middleLengthX = totalDistance / 15.0f;
            for (int i = 0; i < points.Count - 1; i++) {
                float distance = Distance(points[i], points[i + 1]);
                if (middleLengthX > distance) {
                    middleLengthX = middleLengthX - distance;
                } else {
                    distance = middleLengthX;
                    Point point = GetPointFromDistance(points[i], points[i + 1], distance);
                    double slopeAngle = Utils.CalculateAngleInRadians(new Line(points[i], points[i + 1]));

                    double degrees = RadiansToDegrees(slopeAngle);
                    degree = degrees;
                    return point;
                }
            }
            degree = 0;
            Point result = new Point();
            return result;
        }

        public static Point GetEndPointPosition(List<Point> points, out double degree) {
            float totalDistance = 0;
            for (int i = 0; i < points.Count - 1; i++) {
                totalDistance += Distance(points[i], points[i + 1]);
            }
            // Stops at fourteen fifteenths of the length, which mirrors GetBeginPointPosition from
            // the far end.
            float middleLengthX = (totalDistance / 15.0f) * 14;
            for (int i = 0; i < points.Count - 1; i++) {
                float distance = Distance(points[i], points[i + 1]);
                if (middleLengthX > distance) {
                    middleLengthX = middleLengthX - distance;
                } else {
                    distance = middleLengthX;
                    Point point = GetPointFromDistance(points[i], points[i + 1], distance);
                    double slopeAngle = Utils.CalculateAngleInRadians(new Line(points[i], points[i + 1]));

                    double degrees = RadiansToDegrees(slopeAngle);
                    degree = degrees;
                    return point;
                }
            }
            degree = 0;
            Point result = new Point();
            return result;
        }

        /// <summary>
        /// Builds one closed path of four straight edges and four corner arcs, each arc with
        /// diameter 2·radius, then strokes it and disposes the path.
        /// </summary>
        public static void DrawRoundRectangle(Graphics g, Pen p, float X, float Y, float width, float height, float radius) {
            GraphicsPath gp = new GraphicsPath();
            // GDI+ measures arc angles clockwise from the positive X axis, so the arcs starting at
            // 270, 0, 90 and 180 degrees are the top-right, bottom-right, bottom-left and top-left
            // corners.
            gp.AddLine(X + radius, Y, X + width - (radius * 2), Y);
            gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
            gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
            gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
            gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            g.DrawPath(p, gp);
            gp.Dispose();
        }
    }
}
