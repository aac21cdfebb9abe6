using System.Collections.Generic;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace cs_net_lib
{
    /// <summary>
    /// Works in a coordinate system for a while. Begin makes it the model's work plane and turns every
    /// registered point, in place, from the plane current before into its local coordinates; points
    /// registered after Begin are taken as local already. End turns every registered point back and
    /// restores the plane that was current before Begin.
    /// </summary>
    public class SetPlane
    {
        private readonly Model model;
        private readonly List<Point> points = new List<Point>();
        private TransformationPlane before;
        private TransformationPlane plane;

        public SetPlane(Model model) {
            this.model = model;
        }

        public void AddPoints(Point[] points) {
            this.points.AddRange(points);
        }

        public void AddLineSegment(LineSegment[] segments) {
            foreach (LineSegment segment in segments) {
                this.points.Add(segment.Point1);
                this.points.Add(segment.Point2);
            }
        }

        /// <summary>cs is given in the plane current before.</summary>
        public void Begin(CoordinateSystem cs) {
            WorkPlaneHandler handler = this.model.GetWorkPlaneHandler();
            this.before = handler.GetCurrentTransformationPlane();
            Matrix toGlobal = this.before.TransformationMatrixToGlobal;
            Point origin = toGlobal.Transform(cs.Origin);
            this.plane = new TransformationPlane(new CoordinateSystem(origin, Direction(origin, toGlobal.Transform(cs.Origin + cs.AxisX)), Direction(origin, toGlobal.Transform(cs.Origin + cs.AxisY))));
            handler.SetCurrentTransformationPlane(this.plane);
            this.Turn(toGlobal, this.plane.TransformationMatrixToLocal);
        }

        public void End() {
            this.Turn(this.plane.TransformationMatrixToGlobal, this.before.TransformationMatrixToLocal);
            this.model.GetWorkPlaneHandler().SetCurrentTransformationPlane(this.before);
        }

        private static Vector Direction(Point from, Point to) {
            return new LineSegment(from, to).GetDirectionVector();
        }

        private void Turn(Matrix toGlobal, Matrix toLocal) {
            foreach (Point p in this.points) {
                Point q = toLocal.Transform(toGlobal.Transform(p));
                p.X = q.X;
                p.Y = q.Y;
                p.Z = q.Z;
            }
        }
    }
}
