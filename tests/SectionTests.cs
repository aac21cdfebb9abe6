/*
 * Checks the Section position tab, where button4 moves parts onto the section position line given
 * by their SECPOSY and SECPOSZ reports (comboBox3 index 0) or keeps their points and changes only
 * the plane and depth offsets (index 1). Each part starts along global X with plane offset 7 and
 * depth offset 11, so every expected offset is 7 or 11 plus or minus 30 or 50. The last test uses
 * SetPlane on its own: points are turned into a local plane on Begin and back to global on End.
 */
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace CS_Flip_ML029.Tests
{
    /// <summary>The Section position tab: RunTool with mode 1, StartSectionPosition, and the SetPlane it rests on.</summary>
    public class SectionTests
    {
        /// <summary>A part along global X whose section position line runs 50 above and 30 beside it: locally Y 50, Z -30.</summary>
        private static string Part(string kind, int id, string position) {
            // The position argument supplies the rotation, plane and depth attributes, or nothing.
            return "<" + kind + " id='" + id + "' type='BEAM' start='0 0 0' end='1000 0 0' planeOffset='7' depthOffset='11' " + position + ">"
                + "<report name='SECPOSX' value='500'/><report name='SECPOSY' value='30'/><report name='SECPOSZ' value='50'/></" + kind + ">";
        }

        private static string[] Offsets(int id) {
            // Plane offset first, then depth offset.
            return new[] { Host.Get(id, "planeOffset"), Host.Get(id, "depthOffset") };
        }

        [Fact]
        public void MovePointsPutsBeamsAndFreeformPartsOnTheirSectionPositionLine() {
            using (Form1 form = Host.Open(Part("beam", 1, "rotation='TOP' plane='LEFT' depth='MIDDLE'"), Part("brep", 2, "rotation='BELOW' plane='RIGHT' depth='FRONT'"),
                    Part("beam", 3, "").Replace("<report name='SECPOSZ' value='50'/>", ""),
                    "<contourplate id='4' depth='FRONT'><point>0 0 0</point><point>1 0 0</point><point>1 1 0</point></contourplate>",
                    "<picks><pick objects='1 2 3 4'/></picks>")) {
                Host.Click(form, "button4");
                // Beam 1 is moved by 30 in Y and 50 in Z, and its offsets drop by the same
                // amounts: 7 − 30 = −23, 11 − 50 = −39.
                Assert.Equal(new[] { "0 30 50", "1000 30 50", "-23", "-39" }, new[] { "start", "end", "planeOffset", "depthOffset" }.Select(a => Host.Get(1, a)));
                // With rotation BELOW the depth offset rises instead: 11 + 50 = 61.
                Assert.Equal(new[] { "0 30 50", "1000 30 50", "-23", "61" }, new[] { "start", "end", "planeOffset", "depthOffset" }.Select(a => Host.Get(2, a)));
                // Beam 3 has no SECPOSZ report, so its points and offsets stay at 0 0 0, 7 and 11.
                Assert.Equal(new[] { "0 0 0", "7", "11" }, new[] { "start", "planeOffset", "depthOffset" }.Select(a => Host.Get(3, a)));
                // The contour plate is not moved; its contour comes back with its first point kept
                // and the other two in reverse order.
                Assert.Equal(new[] { "0 0 0", "1 1 0", "1 0 0" }, Host.Contour(4));
            }
        }

        [Fact]
        public void KeepPointsChangesOnlyTheOffsetsByRotationPlaneAndDepth() {
            using (Form1 form = Host.Open(Part("beam", 1, "rotation='TOP' plane='RIGHT' depth='FRONT'"), Part("beam", 2, "rotation='FRONT' plane='LEFT' depth='BEHIND'"),
                    Part("brep", 3, "rotation='BACK' plane='MIDDLE' depth='MIDDLE'"), "<selected>1 2 3</selected>")) {
                Host.Find<ComboBox>(form, "comboBox3").SelectedIndex = 1;
                Host.Find<CheckBox>(form, "checkBox11").Checked = true;
                // No picks are queued, so this run takes the three selected parts.
                Host.Click(form, "button4");
                Assert.Equal(new[] { "0 0 0", "1000 0 0" }, new[] { "start", "end" }.Select(a => Host.Get(1, a)));
                // Rotation TOP: 7 + 30 = 37 and 11 − 50 = −39, while the points stay on the X
                // axis.
                Assert.Equal(new[] { "37", "-39" }, Offsets(1));
                // With rotation FRONT the roles swap, so the plane offset takes the 50 and the
                // depth offset the 30: 7 − 50 = −43, 11 − 30 = −19.
                Assert.Equal(new[] { "-43", "-19" }, Offsets(2));
                Assert.Equal(new[] { "57", "-19" }, Offsets(3));
            }
        }

        [Fact]
        public void KeepOffsetBoxesRestoreAnOffsetOnlyAloneAndOnlyInKeepPoints() {
            string position = "rotation='BACK' plane='MIDDLE' depth='MIDDLE'";
            using (Form1 form = Host.Open(Part("beam", 1, position), Part("beam", 2, position), Part("beam", 3, position),
                    "<picks><pick objects='1'/><pick objects='2'/><pick objects='3'/></picks>")) {
                CheckBox depth = Host.Find<CheckBox>(form, "checkBox8"), plane = Host.Find<CheckBox>(form, "checkBox3");
                // Both boxes are disabled while comboBox3 is on moving points.
                Assert.False(depth.Enabled || plane.Enabled);
                Host.Find<ComboBox>(form, "comboBox3").SelectedIndex = 1;
                Assert.True(depth.Enabled && plane.Enabled);
                depth.Checked = true;
                Host.Click(form, "button4");
                depth.Checked = false;
                plane.Checked = true;
                Host.Click(form, "button4");
                depth.Checked = true;
                Host.Click(form, "button4");
                // Each click handles one queued pick. Part 1 ran with only the depth box checked,
                // so its depth stays 11 and only the plane offset changes.
                Assert.Equal(new[] { "57", "11" }, Offsets(1));
                Assert.Equal(new[] { "7", "-19" }, Offsets(2));
                // Part 3 ran with both boxes checked, and both offsets changed, exactly as with
                // neither box checked.
                Assert.Equal(new[] { "57", "-19" }, Offsets(3));
            }
        }

        [Fact]
        public void SetPlaneTurnsPointsIntoThePlaneAndBack() {
            // No objects are needed here; opening the form only provides Form1.model.
            using (Host.Open()) {
                Model model = Form1.model;
                Point p = new Point(10, 20, 30);
                cs_net_lib.SetPlane plane = new cs_net_lib.SetPlane(model);
                plane.AddPoints(new[] { p });
                // The X axis (0,2,0) is taken as a direction, and Z is X × Y = (1,0,0), so 10 20
                // 30 becomes (20, 30, 0) after the origin 10 0 0 is subtracted.
                plane.Begin(new CoordinateSystem(new Point(10, 0, 0), new Vector(0, 2, 0), new Vector(0, 0, 1)));
                Assert.Equal("(20, 30, 0)", p.ToString());
                Point after = new Point(1, 2, 3);
                LineSegment line = new LineSegment(new Point(0, 0, 0), new Point(1, 0, 0));
                // Points added after Begin are read as local and are turned to global on End.
                plane.AddPoints(new[] { after });
                plane.AddLineSegment(new[] { line });
                plane.End();
                // Local 1 2 3 becomes 10 0 0 + 1·(0,1,0) + 2·(0,0,1) + 3·(1,0,0) = (13, 1, 2), and
                // p returns to its global values.
                Assert.Equal(new[] { "(10, 20, 30)", "(13, 1, 2)", "(10, 0, 0)", "(10, 1, 0)" }, new[] { p, after, line.Point1, line.Point2 }.Select(q => q.ToString()));
                // After End the work plane is global again, so 1 0 0 maps to itself.
                Assert.Equal("(1, 0, 0)", model.GetWorkPlaneHandler().GetCurrentTransformationPlane().TransformationMatrixToLocal.Transform(new Point(1, 0, 0)).ToString());
            }
        }
    }
}
