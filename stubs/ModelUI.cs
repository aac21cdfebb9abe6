// Stand-in for the host's Open API (Tekla.Structures.Model.UI): selection, picks, views and the
// graphics drawer, as Form1 and cs_net_lib call them. The host is a CAD program and is not rebuilt:
// the selection and the user's picks are read from the model file, and the drawer prints what it draws.
using System;
using System.Xml.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{
    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetSelectedObjects() {
            lock (Store.Lock) {
                return Store.ReadAll((string)Store.Doc.Root.Element("selected"));
            }
        }
    }

    public class Picker
    {
        public enum PickObjectsEnum { PICK_N_PARTS }
        public enum PickObjectEnum { PICK_ONE_PART }

        public ModelObjectEnumerator PickObjects(PickObjectsEnum type, string prompt) {
            Console.WriteLine("Pick: " + prompt);
            string ids = Store.TakePick("objects");
            lock (Store.Lock) {
                return Store.ReadAll(ids);
            }
        }

        public ModelObject PickObject(PickObjectEnum type, string prompt) {
            Console.WriteLine("Pick: " + prompt);
            int id = int.Parse(Store.TakePick("object"));
            lock (Store.Lock) {
                ModelObject picked = Store.Read(id);
                if (picked == null) {
                    throw new ApplicationException("User interrupt");
                }
                return picked;
            }
        }

        public Point PickPoint() {
            string point = Store.TakePick("point");
            lock (Store.Lock) {
                return Store.Local(point);
            }
        }
    }

    public class View
    {
    }

    public class ModelViewEnumerator
    {
        private bool moved;

        public View Current {
            get { return new View(); }
        }

        /// <summary>The stand-in has one visible view.</summary>
        public bool MoveNext() {
            bool next = !this.moved;
            this.moved = true;
            return next;
        }
    }

    public static class ViewHandler
    {
        public static ModelViewEnumerator GetVisibleViews() {
            return new ModelViewEnumerator();
        }

        public static bool RedrawView(View view) {
            return true;
        }
    }

    public class Color
    {
        public double Red;
        public double Green;
        public double Blue;

        public Color(double red, double green, double blue) {
            this.Red = red;
            this.Green = green;
            this.Blue = blue;
        }

        public override string ToString() {
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "rgb({0} {1} {2})", this.Red, this.Green, this.Blue);
        }
    }

    /// <summary>The stand-in renderer: prints each line and text it draws to standard output.</summary>
    public class GraphicsDrawer
    {
        public bool DrawLineSegment(Point point1, Point point2, Color color) {
            Console.WriteLine("Line " + point1 + " " + point2 + " " + color);
            return true;
        }

        public bool DrawText(Point location, string text, Color color) {
            Console.WriteLine("Text " + location + " " + text + " " + color);
            return true;
        }
    }
}
