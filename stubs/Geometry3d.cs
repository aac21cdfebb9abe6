// Stand-in for the host's Open API (Tekla.Structures.Geometry3d): the geometry types that Form1 and
// cs_net_lib call. The host is a CAD program and is not rebuilt; see README.md.
using System;

namespace Tekla.Structures.Geometry3d
{
    public class Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point() {
        }

        public Point(double x, double y, double z) {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public Point(Point p) : this(p.X, p.Y, p.Z) {
        }

        public static Point operator +(Point p, Vector v) {
            return new Point(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        }

        public override string ToString() {
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", this.X, this.Y, this.Z);
        }
    }

    public class Vector : Point
    {
        public Vector() {
        }

        public Vector(double x, double y, double z) : base(x, y, z) {
        }

        public double GetLength() {
            return Math.Sqrt(this.X * this.X + this.Y * this.Y + this.Z * this.Z);
        }

        public double Normalize(double length) {
            double scale = length / this.GetLength();
            this.X *= scale;
            this.Y *= scale;
            this.Z *= scale;
            return length;
        }

        public Vector Cross(Vector v) {
            return Cross(this, v);
        }

        public static Vector Cross(Vector a, Vector b) {
            return new Vector(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static double Dot(Vector a, Vector b) {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        /// <summary>The angle to v in radians, from 0 to pi.</summary>
        public double GetAngleBetween(Vector v) {
            return Math.Atan2(Cross(this, v).GetLength(), Dot(this, v));
        }
    }

    public class CoordinateSystem
    {
        public Point Origin = new Point();
        public Vector AxisX = new Vector(1, 0, 0);
        public Vector AxisY = new Vector(0, 1, 0);

        public CoordinateSystem() {
        }

        public CoordinateSystem(Point origin, Vector axisX, Vector axisY) {
            this.Origin = origin;
            this.AxisX = axisX;
            this.AxisY = axisY;
        }
    }

    public class LineSegment
    {
        public Point Point1;
        public Point Point2;

        public LineSegment(Point point1, Point point2) {
            this.Point1 = point1;
            this.Point2 = point2;
        }

        public Vector GetDirectionVector() {
            return new Vector(this.Point2.X - this.Point1.X, this.Point2.Y - this.Point1.Y, this.Point2.Z - this.Point1.Z);
        }
    }

    public static class Distance
    {
        public static double PointToPoint(Point a, Point b) {
            return new LineSegment(a, b).GetDirectionVector().GetLength();
        }
    }

    /// <summary>A rotation and a translation: p -> R * p + T.</summary>
    public class Matrix
    {
        internal readonly double[,] R = new double[3, 3];
        internal readonly double[] T = new double[3];

        public Point Transform(Point p) {
            double[] v = { p.X, p.Y, p.Z };
            double[] r = new double[3];
            for (int i = 0; i < 3; i++) {
                r[i] = this.R[i, 0] * v[0] + this.R[i, 1] * v[1] + this.R[i, 2] * v[2] + this.T[i];
            }
            return new Point(r[0], r[1], r[2]);
        }
    }
}
