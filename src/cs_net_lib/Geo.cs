using System;
using Tekla.Structures.Geometry3d;

namespace cs_net_lib
{
    public static class Geo
    {
        /// <summary>The angle in degrees, from 0 to 180, between a->b and c->d.</summary>
        public static double VectorAngle(Point a, Point b, Point c, Point d) {
            Vector u = new LineSegment(a, b).GetDirectionVector();
            Vector v = new LineSegment(c, d).GetDirectionVector();
            return Extensions.Extensions.ToDegree(Math.Atan2(Vector.Cross(u, v).GetLength(), Vector.Dot(u, v)));
        }

        /// <summary>The shortest distance between two segments in the XY plane, 0 where they cross.</summary>
        public static double GetDistanceBetweenTwoLineSegments2D(LineSegment s1, LineSegment s2) {
            Point a = s1.Point1, b = s1.Point2, c = s2.Point1, d = s2.Point2;
            if (Side(a, b, c) * Side(a, b, d) < 0 && Side(c, d, a) * Side(c, d, b) < 0) {
                return 0.0;
            }
            return Math.Min(Math.Min(PointToSegment2D(a, c, d), PointToSegment2D(b, c, d)), Math.Min(PointToSegment2D(c, a, b), PointToSegment2D(d, a, b)));
        }

        /// <summary>Positive where p lies left of a->b in the XY plane, negative where right.</summary>
        private static double Side(Point a, Point b, Point p) {
            return (b.X - a.X) * (p.Y - a.Y) - (b.Y - a.Y) * (p.X - a.X);
        }

        private static double PointToSegment2D(Point p, Point a, Point b) {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double length2 = dx * dx + dy * dy;
            double t = length2 == 0.0 ? 0.0 : Math.Max(0.0, Math.Min(1.0, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / length2));
            double ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
            return Math.Sqrt(ex * ex + ey * ey);
        }
    }
}
