// Stand-in for the host's Open API (Tekla.Structures.Model): the model, its parts, the work plane and
// the host's events, as Form1 and cs_net_lib call them. The host is a CAD program and is not rebuilt:
// the model is the XML file named by TEKLA_MODEL (see README.md for its format).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    /// <summary>The open model: its file, its parts and the current work plane.</summary>
    internal static class Store
    {
        internal static readonly object Lock = new object();
        internal static string Path;
        internal static XDocument Doc;
        internal static TransformationPlane Plane = new TransformationPlane();

        internal static void Write() {
            Doc.Save(Path);
        }

        internal static XElement Find(int id) {
            return Doc.Root.Elements().FirstOrDefault(e => (int?)e.Attribute("id") == id);
        }

        /// <summary>A copy of the part stored under id, its points in the current work plane.</summary>
        internal static ModelObject Read(int id) {
            XElement e = Find(id);
            ModelObject o = e == null ? null : e.Name == "beam" ? new Beam() : e.Name == "brep" ? (ModelObject)new Brep() : e.Name == "contourplate" ? new ContourPlate() : null;
            if (o != null) {
                o.Identifier.ID = id;
                o.Load(e);
            }
            return o;
        }

        internal static ModelObjectEnumerator ReadAll(string ids) {
            return new ModelObjectEnumerator(Numbers(ids).Select(id => Read((int)id)).Where(o => o != null).ToList());
        }

        /// <summary>Takes the user's next pick, which must be of the given kind, as the host does.</summary>
        internal static string TakePick(string kind) {
            // Picks are consumed from the file's picks list in order, one per call, so a run that
            // needs two picks must find two entries. Tekla Structures' picker instead waits for
            // the user to pick in the model.
            lock (Lock) {
                XElement pick = Doc.Root.Elements("picks").Elements().FirstOrDefault();
                if (pick == null || pick.Attribute(kind) == null) {
                    throw new ApplicationException("User interrupt");
                }
                pick.Remove();
                Write();
                return pick.Attribute(kind).Value;
            }
        }

        internal static double[] Numbers(string s) {
            return (s ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
        }

        internal static Point Global(string s) {
            double[] n = Numbers(s);
            return new Point(n[0], n[1], n[2]);
        }

        internal static Point Local(string s) {
            return Plane.TransformationMatrixToLocal.Transform(Global(s));
        }

        internal static string Text(Point p) {
            return String.Join(" ", new[] { p.X, p.Y, p.Z }.Select(n => n.ToString("R", CultureInfo.InvariantCulture)));
        }

        internal static string ToGlobal(Point p) {
            return Text(Plane.TransformationMatrixToGlobal.Transform(p));
        }

        internal static Vector Axis(Point from, Point to) {
            Vector v = new LineSegment(from, to).GetDirectionVector();
            v.Normalize(1.0);
            return v;
        }
    }

    public class Model
    {
        /// <summary>
        /// Unlike Tekla Structures, where a new Model connects to the running program and keeps its
        /// work plane, this stub reloads the whole file on every construction and resets the work
        /// plane to global. A file that cannot be read leaves Doc null, which GetConnectionStatus
        /// reports as false.
        /// </summary>
        public Model() {
            lock (Store.Lock) {
                Store.Path = Environment.GetEnvironmentVariable("TEKLA_MODEL");
                Store.Plane = new TransformationPlane();
                try {
                    Store.Doc = XDocument.Load(Store.Path);
                } catch (Exception) {
                    Store.Doc = null;
                }
            }
        }

        public bool GetConnectionStatus() {
            return Store.Doc != null;
        }

        public bool CommitChanges() {
            lock (Store.Lock) {
                Store.Write();
            }
            return true;
        }

        public WorkPlaneHandler GetWorkPlaneHandler() {
            return new WorkPlaneHandler();
        }
    }

    public class WorkPlaneHandler
    {
        public TransformationPlane GetCurrentTransformationPlane() {
            return Store.Plane;
        }

        public bool SetCurrentTransformationPlane(TransformationPlane plane) {
            Store.Plane = plane;
            return true;
        }
    }

    public class TransformationPlane
    {
        public readonly Matrix TransformationMatrixToLocal = new Matrix();
        public readonly Matrix TransformationMatrixToGlobal = new Matrix();

        /// <summary>The global plane.</summary>
        public TransformationPlane() : this(new CoordinateSystem()) {
        }

        /// <summary>The plane of cs, given in global coordinates.</summary>
        public TransformationPlane(CoordinateSystem cs) {
            Vector x = new Vector(cs.AxisX.X, cs.AxisX.Y, cs.AxisX.Z);
            Vector z = x.Cross(cs.AxisY);
            Vector y = z.Cross(x);
            x.Normalize(1.0);
            y.Normalize(1.0);
            z.Normalize(1.0);
            Vector[] axes = { x, y, z };
            double[] origin = { cs.Origin.X, cs.Origin.Y, cs.Origin.Z };
            for (int i = 0; i < 3; i++) {
                double[] a = { axes[i].X, axes[i].Y, axes[i].Z };
                for (int j = 0; j < 3; j++) {
                    this.TransformationMatrixToLocal.R[i, j] = a[j];
                    this.TransformationMatrixToGlobal.R[j, i] = a[j];
                    this.TransformationMatrixToLocal.T[i] -= a[j] * origin[j];
                }
                this.TransformationMatrixToGlobal.T[i] = origin[i];
            }
        }
    }

    public class Identifier
    {
        public int ID;
    }

    public abstract class ModelObject
    {
        public Identifier Identifier = new Identifier();

        internal abstract string Kind { get; }

        /// <summary>Reads the fields from the stored part, turning points into the current work plane.</summary>
        internal abstract void Load(XElement e);

        /// <summary>Writes the fields into the stored part, turning points back to global.</summary>
        internal abstract void Save(XElement e);

        /// <summary>The part's coordinate system in global coordinates, from its stored points.</summary>
        internal abstract CoordinateSystem GlobalSystem(XElement e);

        public bool Select() {
            lock (Store.Lock) {
                XElement e = Store.Find(this.Identifier.ID);
                if (e != null) {
                    this.Load(e);
                }
                return e != null;
            }
        }

        public bool Modify() {
            lock (Store.Lock) {
                XElement e = Store.Find(this.Identifier.ID);
                // In this stub a Modify fails only for an unknown id or a part marked readonly,
                // and a successful one saves the file at once.
                if (e == null || (bool?)e.Attribute("readonly") == true) {
                    return false;
                }
                this.Save(e);
                Store.Write();
                return true;
            }
        }

        public bool Insert() {
            lock (Store.Lock) {
                this.Identifier.ID = Store.Doc.Root.Elements().Select(p => (int?)p.Attribute("id") ?? 0).DefaultIfEmpty(0).Max() + 1;
                XElement e = new XElement(this.Kind, new XAttribute("id", this.Identifier.ID));
                this.Save(e);
                Store.Doc.Root.Add(e);
                Store.Write();
                return true;
            }
        }

        /// <summary>
        /// Tekla Structures works out report properties from the part itself; this stub only finds
        /// values written as report elements in the file, so a part without such an element has no
        /// TYPE.
        /// </summary>
        public bool GetReportProperty(string name, ref string value) {
            lock (Store.Lock) {
                XElement e = Store.Find(this.Identifier.ID);
                XElement p = e == null ? null : e.Elements("report").FirstOrDefault(r => (string)r.Attribute("name") == name);
                if (p != null) {
                    value = (string)p.Attribute("value");
                }
                return p != null;
            }
        }

        public bool GetReportProperty(string name, ref double value) {
            string text = null;
            double number;
            if (!this.GetReportProperty(name, ref text) || !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
                return false;
            }
            value = number;
            return true;
        }

        public bool SetUserProperty(string name, int value) {
            lock (Store.Lock) {
                XElement e = Store.Find(this.Identifier.ID);
                if (e == null) {
                    return false;
                }
                e.Elements("user").Where(u => (string)u.Attribute("name") == name).Remove();
                e.Add(new XElement("user", new XAttribute("name", name), new XAttribute("value", value)));
                Store.Write();
                return true;
            }
        }

        /// <summary>The coordinate system of the stored part, in the current work plane.</summary>
        public CoordinateSystem GetCoordinateSystem() {
            lock (Store.Lock) {
                XElement e = Store.Find(this.Identifier.ID);
                if (e == null) {
                    return new CoordinateSystem();
                }
                CoordinateSystem cs = this.GlobalSystem(e);
                Matrix toLocal = Store.Plane.TransformationMatrixToLocal;
                Point origin = toLocal.Transform(cs.Origin);
                return new CoordinateSystem(origin, Store.Axis(origin, toLocal.Transform(cs.Origin + cs.AxisX)), Store.Axis(origin, toLocal.Transform(cs.Origin + cs.AxisY)));
            }
        }
    }

    public class Profile
    {
        public string ProfileString = "";
    }

    public class Material
    {
        public string MaterialString = "";
    }

    public class Position
    {
        public enum PlaneEnum { MIDDLE, LEFT, RIGHT }
        public enum RotationEnum { FRONT, TOP, BACK, BELOW }
        public enum DepthEnum { MIDDLE, FRONT, BEHIND }

        public PlaneEnum Plane;
        public double PlaneOffset;
        public RotationEnum Rotation;
        public double RotationOffset;
        public DepthEnum Depth;
        public double DepthOffset;
    }

    public class Offset
    {
        public double Dx;
        public double Dy;
        public double Dz;

        public static implicit operator Vector(Offset o) {
            return new Vector(o.Dx, o.Dy, o.Dz);
        }
    }

    public abstract class Part : ModelObject
    {
        public string Name = "";
        public string Class = "";
        public Profile Profile = new Profile();
        public Material Material = new Material();
        public Position Position = new Position();

        internal override void Load(XElement e) {
            this.Name = (string)e.Attribute("name") ?? "";
            this.Class = (string)e.Attribute("class") ?? "";
            this.Profile.ProfileString = (string)e.Attribute("profile") ?? "";
            this.Material.MaterialString = (string)e.Attribute("material") ?? "";
            this.Position.Plane = Enum<Position.PlaneEnum>(e, "plane");
            this.Position.PlaneOffset = (double?)e.Attribute("planeOffset") ?? 0.0;
            this.Position.Rotation = Enum<Position.RotationEnum>(e, "rotation");
            this.Position.RotationOffset = (double?)e.Attribute("rotationOffset") ?? 0.0;
            this.Position.Depth = Enum<Position.DepthEnum>(e, "depth");
            this.Position.DepthOffset = (double?)e.Attribute("depthOffset") ?? 0.0;
        }

        internal override void Save(XElement e) {
            e.SetAttributeValue("name", this.Name);
            e.SetAttributeValue("class", this.Class);
            e.SetAttributeValue("profile", this.Profile.ProfileString);
            e.SetAttributeValue("material", this.Material.MaterialString);
            e.SetAttributeValue("plane", this.Position.Plane);
            e.SetAttributeValue("planeOffset", this.Position.PlaneOffset);
            e.SetAttributeValue("rotation", this.Position.Rotation);
            e.SetAttributeValue("rotationOffset", this.Position.RotationOffset);
            e.SetAttributeValue("depth", this.Position.Depth);
            e.SetAttributeValue("depthOffset", this.Position.DepthOffset);
        }

        private static T Enum<T>(XElement e, string name) where T : struct {
            return e.Attribute(name) == null ? default(T) : (T)System.Enum.Parse(typeof(T), e.Attribute(name).Value);
        }
    }

    /// <summary>What beams and freeform parts share in the stand-in: a reference line with end offsets.</summary>
    public abstract class LinePart : Part
    {
        public Point StartPoint = new Point();
        public Point EndPoint = new Point();
        public Offset StartPointOffset = new Offset();
        public Offset EndPointOffset = new Offset();

        internal override void Load(XElement e) {
            base.Load(e);
            this.StartPoint = Store.Local((string)e.Attribute("start"));
            this.EndPoint = Store.Local((string)e.Attribute("end"));
            this.StartPointOffset = ReadOffset(e, "startOffset");
            this.EndPointOffset = ReadOffset(e, "endOffset");
        }

        internal override void Save(XElement e) {
            base.Save(e);
            e.SetAttributeValue("start", Store.ToGlobal(this.StartPoint));
            e.SetAttributeValue("end", Store.ToGlobal(this.EndPoint));
            e.SetAttributeValue("startOffset", Store.Text(this.StartPointOffset));
            e.SetAttributeValue("endOffset", Store.Text(this.EndPointOffset));
        }

        /// <summary>Origin at the start point, AxisX toward the end, AxisY the global Z (X for a vertical part) made square to AxisX.</summary>
        internal override CoordinateSystem GlobalSystem(XElement e) {
            Point start = Store.Global((string)e.Attribute("start"));
            Vector x = Store.Axis(start, Store.Global((string)e.Attribute("end")));
            Vector up = Math.Abs(x.Z) > 0.999999 ? new Vector(1, 0, 0) : new Vector(0, 0, 1);
            return new CoordinateSystem(start, x, x.Cross(up).Cross(x));
        }

        private static Offset ReadOffset(XElement e, string name) {
            double[] n = Store.Numbers((string)e.Attribute(name) ?? "0 0 0");
            return new Offset() { Dx = n[0], Dy = n[1], Dz = n[2] };
        }
    }

    public class Beam : LinePart
    {
        public enum BeamTypeEnum { BEAM, COLUMN }

        public BeamTypeEnum Type;

        public Beam() {
        }

        public Beam(Point startPoint, Point endPoint) {
            this.StartPoint = startPoint;
            this.EndPoint = endPoint;
        }

        internal override string Kind {
            get { return "beam"; }
        }

        internal override void Load(XElement e) {
            base.Load(e);
            this.Type = (string)e.Attribute("type") == "COLUMN" ? BeamTypeEnum.COLUMN : BeamTypeEnum.BEAM;
        }

        internal override void Save(XElement e) {
            base.Save(e);
            e.SetAttributeValue("type", this.Type);
        }
    }

    public class Brep : LinePart
    {
        internal override string Kind {
            get { return "brep"; }
        }
    }

    public class ContourPoint : Point
    {
        public ContourPoint(Point p) : base(p) {
        }
    }

    public class Contour
    {
        public ArrayList ContourPoints = new ArrayList();
    }

    public class ContourPlate : Part
    {
        public Contour Contour = new Contour();

        internal override string Kind {
            get { return "contourplate"; }
        }

        internal override void Load(XElement e) {
            base.Load(e);
            this.Contour.ContourPoints = new ArrayList(e.Elements("point").Select(p => new ContourPoint(Store.Local(p.Value))).ToList());
        }

        internal override void Save(XElement e) {
            base.Save(e);
            e.Elements("point").Remove();
            e.AddFirst(this.Contour.ContourPoints.Cast<Point>().Select(p => new XElement("point", Store.ToGlobal(p))));
        }

        /// <summary>Origin at the first point, AxisX along the first edge, AxisX x AxisY the normal of the contour's order.</summary>
        internal override CoordinateSystem GlobalSystem(XElement e) {
            List<Point> p = e.Elements("point").Select(q => Store.Global(q.Value)).ToList();
            Vector normal = new Vector();
            for (int i = 0; i < p.Count; i++) {
                Point a = p[i], b = p[(i + 1) % p.Count];
                normal = new Vector(normal.X + (a.Y - b.Y) * (a.Z + b.Z), normal.Y + (a.Z - b.Z) * (a.X + b.X), normal.Z + (a.X - b.X) * (a.Y + b.Y));
            }
            Vector x = Store.Axis(p[0], p[1]);
            return new CoordinateSystem(p[0], x, normal.Cross(x));
        }
    }

    public class ModelObjectEnumerator
    {
        private readonly List<ModelObject> objects;
        private int index = -1;

        internal ModelObjectEnumerator(List<ModelObject> objects) {
            this.objects = objects;
        }

        public ModelObject Current {
            get { return this.objects[this.index]; }
        }

        public int GetSize() {
            return this.objects.Count;
        }

        public bool MoveNext() {
            return ++this.index < this.objects.Count;
        }
    }

    public class Events
    {
        public delegate void TeklaStructuresExitDelegate();

        public event TeklaStructuresExitDelegate TeklaStructuresExit;

        /// <summary>From now on, raises TeklaStructuresExit once, on a background thread, when the model file is gone.</summary>
        public void Register() {
            string path = Store.Path;
            Thread watch = new Thread(() => {
                while (File.Exists(path)) {
                    Thread.Sleep(200);
                }
                TeklaStructuresExitDelegate exit = this.TeklaStructuresExit;
                if (exit != null) {
                    exit();
                }
            });
            watch.IsBackground = true;
            watch.Start();
        }
    }
}
