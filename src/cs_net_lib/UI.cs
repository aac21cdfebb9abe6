/*
 * Shows a coordinate system in the model view as three labelled segments, each 500 units long,
 * from its origin: red X, green Y and blue Z. DrawPlane takes Z as the cross product of the given
 * X and Y, so Z is square to both even when X and Y are not square to each other. The drawn Y
 * still follows the given axis.
 */
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.UI;

namespace cs_net_lib
{
    public static class UI
    {
        private const double AxisLength = 500.0;

        /// <summary>Draws the X, Y and Z (X cross Y) axes of cs from its origin, labelled.</summary>
        public static void DrawPlane(CoordinateSystem cs) {
            GraphicsDrawer drawer = new GraphicsDrawer();
            DrawAxis(drawer, cs.Origin, cs.AxisX, "X", new Color(1, 0, 0));
            DrawAxis(drawer, cs.Origin, cs.AxisY, "Y", new Color(0, 1, 0));
            DrawAxis(drawer, cs.Origin, Vector.Cross(cs.AxisX, cs.AxisY), "Z", new Color(0, 0, 1));
        }

        private static void DrawAxis(GraphicsDrawer drawer, Point origin, Vector axis, string label, Color color) {
            // Copies the axis before scaling, because Normalize rescales the vector it is called
            // on and would otherwise change the caller's coordinate system.
            Vector v = new Vector(axis.X, axis.Y, axis.Z);
            v.Normalize(AxisLength);
            Point end = origin + v;
            drawer.DrawLineSegment(origin, end, color);
            drawer.DrawText(end, label, color);
        }
    }
}
