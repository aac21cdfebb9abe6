/*
 * Drives the Plates tab of Form1 through the test host, which opens a model of contour plates
 * described as markup together with a selection and queued picks, clicks buttons, and reads back
 * each plate's contour and attributes. Each Apply test picks a mode in comboBox4 and clicks
 * button6, then checks the new point order and depth of every plate. Modes that take plates or
 * points from picks can finish after the click returns, so those tests poll with WaitFor and drain
 * the pick queue with WaitForPicks before asserting. The last two tests call the cs_net_lib
 * geometry and tolerance helpers directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Xunit;

namespace CS_Flip_ML029.Tests
{
    /// <summary>The Plates tab: the five modes of Apply (button6_Click), Show axes (button7_Click) and the rules they rest on.</summary>
    public class PlateTests
    {
        /// <summary>Plate 1 at z 0 faces up, plate 2 at z 100 faces down, plate 3 stands in the XZ plane.</summary>
        private const string Up = "<contourplate id='1' depth='FRONT'><point>0 0 0</point><point>1000 0 0</point><point>1000 500 0</point><point>0 500 0</point></contourplate>";
        private const string Down = "<contourplate id='2' depth='MIDDLE'><point>1000 500 100</point><point>1000 0 100</point><point>0 0 100</point><point>0 500 100</point></contourplate>";
        /// <summary>
        /// Points run in the y 0 plane, so the plate's first edge goes straight up the Z axis from
        /// the origin.
        /// </summary>
        private const string Standing = "<contourplate id='3' depth='BEHIND'><point>0 0 0</point><point>0 0 800</point><point>600 0 800</point><point>600 0 0</point></contourplate>";

        /// <summary>
        /// The mode index must be set before the click, because button6 reads it when it runs: 0
        /// reverse normal, 1 align to plate, 2 align and sort, 3 pick edge, 4 next first point.
        /// </summary>
        private static void Apply(Form form, int mode) {
            Host.Find<ComboBox>(form, "comboBox4").SelectedIndex = mode;
            Host.Click(form, "button6");
        }

        [Fact]
        public void ReverseNormalReversesSelectedThenPickedPlatesAroundTheirFirstPoint() {
            // Plates 1 and 2 are selected and plate 3 waits in the pick queue, so the first run
            // uses only the selection.
            using (Form1 form = Host.Open(Up, Down, Standing, "<selected>1 2</selected><picks><pick objects='3'/></picks>")) {
                Apply(form, 0);
                // Reversing keeps the first point and runs the rest backward: 0 0 0, 1000 0 0,
                // 1000 500 0, 0 500 0 becomes 0 0 0, 0 500 0, 1000 500 0, 1000 0 0.
                Assert.Equal(new[] { "0 0 0", "0 500 0", "1000 500 0", "1000 0 0" }, Host.Contour(1));
                // A reversed plate ends with depth BEHIND whether it started FRONT (plate 1) or
                // MIDDLE (plate 2).
                Assert.Equal(new[] { "BEHIND", "BEHIND" }, new[] { Host.Get(1, "depth"), Host.Get(2, "depth") });
                // With both boxes cleared, the second run takes plate 3 from the queued pick
                // rather than the selection, and its result is polled for.
                Host.Find<CheckBox>(form, "checkBox14").Checked = false;
                Host.Find<CheckBox>(form, "checkBox15").Checked = false;
                Apply(form, 0);
                Assert.True(Host.WaitFor(() => Host.Contour(3)[1] == "600 0 0"));
                // 0 0 0, 0 0 800, 600 0 800, 600 0 0 reversed around 0 0 0; depth BEHIND stays
                // BEHIND.
                Assert.Equal(new[] { "0 0 0", "600 0 0", "600 0 800", "0 0 800" }, Host.Contour(3));
                Assert.Equal("BEHIND", Host.Get(3, "depth"));
            }
        }

        [Fact]
        public void NextFirstPointStartsOnePointLaterAndNeedsASelectionWhenAsked() {
            using (Form1 form = Host.Open(Up, "<picks><pick objects='1'/></picks>")) {
                CheckBox selected = Host.Find<CheckBox>(form, "checkBox14");
                // checkBox14 is enabled only for modes 0 and 4, the two that need no reference
                // plate.
                Assert.Equal(new[] { true, false, false, false, true }, Enumerable.Range(0, 5).Select(i => {
                    Host.Find<ComboBox>(form, "comboBox4").SelectedIndex = i;
                    return selected.Enabled;
                }));
                Apply(form, 4);
                // With the box checked and nothing selected, the notice appears and plate 1 is
                // left as it was.
                Assert.Equal(new[] { "Select the objects in the model first" }, Host.TakeNotices());
                selected.Checked = false;
                Apply(form, 4);
                Assert.True(Host.WaitFor(() => Host.Contour(1)[0] == "1000 0 0"));
                // The old first point moves to the end and the direction is unchanged.
                Assert.Equal(new[] { "1000 0 0", "1000 500 0", "0 500 0", "0 0 0" }, Host.Contour(1));
            }
        }

        [Fact]
        public void AlignToPlateReversesOncePlatesFacingAwayFromThePickedPlate() {
            // The first pick gives the plates to align and the second gives the reference plate 1.
            using (Form1 form = Host.Open(Up, Down, "<picks><pick objects='1 2'/><pick object='1'/></picks>")) {
                Apply(form, 1);
                Assert.True(Host.WaitFor(() => Host.Get(2, "depth") == "BEHIND"));
                Host.WaitForPicks();
                // Only plate 2 faces away from plate 1, so it alone is reversed around its first
                // point 1000 500 100.
                Assert.Equal(new[] { "1000 500 100", "0 500 100", "0 0 100", "1000 0 100" }, Host.Contour(2));
                Assert.Equal(new[] { "0 0 0", "1000 0 0", "1000 500 0", "0 500 0" }, Host.Contour(1));
                // Plate 1 already faces like the reference, so it keeps its contour and its FRONT
                // depth.
                Assert.Equal("FRONT", Host.Get(1, "depth"));
            }
        }

        [Fact]
        public void AlignAndSortStartsEachPlateAtItsLowestCornerInThePickedPlate() {
            using (Form1 form = Host.Open(Up, Down, "<selected>1 2</selected><picks><pick object='1'/></picks>")) {
                Apply(form, 2);
                Assert.True(Host.WaitFor(() => Host.Contour(2)[0] == "0 0 100"));
                // Plate 2 is first reversed to 1000 500 100, 0 500 100, 0 0 100, 1000 0 100, then
                // rotated to start at the corner above 0 0 of plate 1.
                Assert.Equal(new[] { "0 0 100", "1000 0 100", "1000 500 100", "0 500 100" }, Host.Contour(2));
                Assert.Equal(new[] { "0 0 0", "1000 0 0", "1000 500 0", "0 500 0" }, Host.Contour(1));
            }
        }

        [Fact]
        public void PickEdgeStartsThePickedPlateAtTheCornerAndRunsItAlongTheEdge() {
            // The two replacements turn Down into 0 0 100, 1000 0 100, 1000 500 100, 0 500 100, a
            // copy of Up at z 100 that faces up as well.
            string up = Down.Replace("1000 500 100</point><point>1000 0 100", "0 0 100</point><point>1000 0 100").Replace("0 0 100</point><point>0 500 100", "1000 500 100</point><point>0 500 100");
            // The picks are the plates, the reference plate 1, and then the edge's start corner
            // 1000 0 0 and a point along it at 0 0 0.
            using (Form1 form = Host.Open(Up, up, "<picks><pick objects='1 2'/><pick object='1'/><pick point='1000 0 0'/><pick point='0 0 0'/></picks>")) {
                Apply(form, 3);
                Assert.True(Host.WaitFor(() => Host.Contour(2)[0] == "1000 0 100"));
                Host.WaitForPicks();
                // Running from 1000 0 0 toward 0 0 0 goes against the old order, so the plate is
                // reversed and its depth becomes BEHIND.
                Assert.Equal(new[] { "1000 0 0", "0 0 0", "0 500 0", "1000 500 0" }, Host.Contour(1));
                Assert.Equal("BEHIND", Host.Get(1, "depth"));
                // Plate 2 gets the same start corner and direction, one level higher.
                Assert.Equal(new[] { "1000 0 100", "0 0 100", "0 500 100", "1000 500 100" }, Host.Contour(2));
                Assert.Equal("BEHIND", Host.Get(2, "depth"));
            }
            // The second point a little off the edge 0 500 -> 0 0, which runs against the pick.
            using (Form1 form = Host.Open(Up, "<picks><pick objects='1'/><pick object='1'/><pick point='0 0 0'/><pick point='10 250 0'/></picks>")) {
                Apply(form, 3);
                Host.WaitForPicks();
                // 10 250 0 lies 10 from the edge x 0 and 250 from the edge y 0, so the x 0 edge is
                // chosen and the contour is reversed to run from 0 0 0 toward 0 500 0.
                Assert.Equal(new[] { "0 0 0", "0 500 0", "1000 500 0", "1000 0 0" }, Host.Contour(1));
            }
        }

        [Fact]
        public void APickThatIsNotAPlateGivesTheNoticeAndChangesNothing() {
            using (Form1 form = Host.Open(Up, Down, "<beam id='9' start='0 0 0' end='1 0 0'/>", "<selected>2</selected><picks><pick object='9'/></picks>")) {
                Apply(form, 1);
                Assert.True(Host.WaitFor(() => Host.Notices.Count > 0));
                Assert.Equal(new[] { "The picked part is not a contour plate" }, Host.TakeNotices());
                // Plate 2 faces away and would otherwise have been reversed, yet it still starts
                // at 1000 500 100.
                Assert.Equal("1000 500 100", Host.Contour(2)[0]);
            }
        }

        [Fact]
        public void ShowAxesDrawsTheAxesOfEachPickedPlate() {
            TextWriter console = Console.Out;
            StringWriter drawn = new StringWriter();
            // Drawn lines and labels reach the console as text, so capturing it lets the test read
            // back what was drawn.
            Console.SetOut(drawn);
            try {
                using (Form1 form = Host.Open(Standing, "<picks><pick objects='3'/></picks>")) {
                    Host.Click(form, "button7");
                    Assert.True(Host.WaitFor(() => drawn.ToString().Contains("Text")));
                    Host.WaitForPicks();
                }
            } finally {
                // Restoring the console in finally keeps a failed assert from leaving later tests
                // writing into this buffer.
                Console.SetOut(console);
            }
            // The axes start at the first point, X runs along the first edge toward 0 0 800, Y
            // toward 600 0 0, and Z is X × Y = (0,0,1) × (1,0,0) = (0,1,0); each axis is drawn 500
            // long in red, green or blue.
            Assert.Equal(new[] {
                "Line (0, 0, 0) (0, 0, 500) rgb(1 0 0)", "Text (0, 0, 500) X rgb(1 0 0)",
                "Line (0, 0, 0) (500, 0, 0) rgb(0 1 0)", "Text (500, 0, 0) Y rgb(0 1 0)",
                "Line (0, 0, 0) (0, 500, 0) rgb(0 0 1)", "Text (0, 500, 0) Z rgb(0 0 1)" },
                drawn.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("Line") || l.StartsWith("Text")));
        }

        [Fact]
        public void SegmentDistanceIsZeroWhereSegmentsCrossAndTheNearestGapElsewhere() {
            LineSegment diagonal = new LineSegment(new Point(0, 0, 0), new Point(10, 10, 0));
            // The segments sit at different heights but cross at 5 5 in plan, so the 2D distance
            // is 0.
            Assert.Equal(0.0, cs_net_lib.Geo.GetDistanceBetweenTwoLineSegments2D(diagonal, new LineSegment(new Point(0, 10, 5), new Point(10, 0, -5))));
            // The parallel segments are 5 apart in Y; the Z of 9 is ignored.
            Assert.Equal(5.0, cs_net_lib.Geo.GetDistanceBetweenTwoLineSegments2D(new LineSegment(new Point(0, 0, 0), new Point(10, 0, 0)), new LineSegment(new Point(2, 5, 9), new Point(8, 5, 9))));
            // The nearest gap is from 10 10 to 13 14, √(9 + 16) = 5, compared to nine decimals.
            Assert.Equal(5.0, cs_net_lib.Geo.GetDistanceBetweenTwoLineSegments2D(diagonal, new LineSegment(new Point(13, 14, 0), new Point(20, 30, 0))), 9);
        }

        [Fact]
        public void VectorAngleAndCompareWorkInDegreesWithinTheTolerance() {
            Point o = new Point(1, 1, 1);
            // The first vector is (1,0,0) and the second is p minus 1 1 1, placed at 5 5 5:
            // (2,0,0), (0,0,3) and (-3,0,0) give 0, 90 and 180 degrees whatever their lengths.
            Assert.Equal(new[] { 0.0, 90.0, 180.0 }, new[] { new Point(3, 1, 1), new Point(1, 1, 4), new Point(-2, 1, 1) }.Select(p => cs_net_lib.Geo.VectorAngle(o, new Point(2, 1, 1), new Point(5, 5, 5), new Point(5 + p.X - 1, 5 + p.Y - 1, 5 + p.Z - 1))));
            // A difference of 0.00001 counts as equal and 0.001 does not, so the tolerance lies
            // between them.
            Assert.True(cs_net_lib.Compare.EQ(1.0, 1.00001) && cs_net_lib.Compare.LE(1.00001, 1.0) && cs_net_lib.Compare.GE(1.0, 1.00001));
            Assert.False(cs_net_lib.Compare.EQ(1.0, 1.001) || cs_net_lib.Compare.LE(1.001, 1.0) || cs_net_lib.Compare.GE(1.0, 1.001));
        }
    }
}
