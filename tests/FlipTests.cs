/*
 * Drives the Flip button, button5, over small XML models and checks the stored attributes
 * afterwards with Host.Get and Host.Contour. Parts come either from a pick or from the selection
 * when checkBox9 is on. The type list and the three advanced checkboxes choose which flip rules
 * apply. Notices are collected by Host and read with TakeNotices.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CS_Flip_ML029.Tests
{
    /// <summary>The Flip tab: RunTool with mode 0 and StartFlip for each kind of part.</summary>
    public class FlipTests
    {
        /// <summary>
        /// A beam along global X with unequal end offsets and a non-default plane, rotation and
        /// depth, so every swapped or mirrored field shows in the results.
        /// </summary>
        private const string Beam = "<beam id='1' type='BEAM' start='0 0 0' end='6000 0 0' startOffset='10 20 30' endOffset='-5 6 7' plane='LEFT' rotation='TOP' rotationOffset='5' depth='FRONT'><report name='TYPE' value='BEAM'/></beam>";
        private const string Column = "<beam id='2' type='COLUMN' start='0 0 0' end='0 0 3000' startOffset='1 2 3' plane='LEFT' rotation='FRONT' rotationOffset='3' depth='FRONT'/>";

        [Fact]
        public void FlipFlipsAPickedBeamEndForEndOnce() {
            // The pick lists id 1 twice, yet the expected state is a single flip, so a repeated id
            // is flipped only once.
            using (Form1 form = Host.Open(Beam, "<picks><pick objects='1 1'/></picks>")) {
                Host.Click(form, "button5");
                // Traced: the ends swap; the new startOffset is the old endOffset (-5 6 7) with X
                // and Y negated, giving 5 -6 7; the new endOffset is 10 20 30 likewise, giving -10
                // -20 30. TOP becomes BELOW, 5 becomes -5 and LEFT becomes RIGHT, while depth
                // stays FRONT.
                Assert.Equal(new[] { "6000 0 0", "0 0 0", "5 -6 7", "-10 -20 30", "BELOW", "-5", "RIGHT", "FRONT" },
                    new[] { "start", "end", "startOffset", "endOffset", "rotation", "rotationOffset", "plane", "depth" }.Select(a => Host.Get(1, a)));
            }
        }

        [Fact]
        public void StandardFlipsSelectedColumnsSteepBeamsFreeformPartsAndPlatesByTheirOwnRules() {
            using (Form1 form = Host.Open(Column,
                    "<beam id='3' type='BEAM' start='0 0 0' end='0.005 0 3000' rotation='BACK' depth='MIDDLE' depthOffset='4'/>",
                    "<brep id='4' start='0 0 0' end='0 0 3000' plane='MIDDLE' planeOffset='8' rotation='BELOW' depth='FRONT'/>",
                    "<contourplate id='5' depth='MIDDLE'><point>0 0 0</point><point>1 0 0</point><point>1 1 0</point><point>0 1 0</point></contourplate>",
                    "<contourplate id='6' depth='BEHIND'><point>0 0 0</point><point>1 0 0</point><point>1 1 0</point></contourplate>",
                    "<selected>2 3 4 5 6</selected>")) {
                Host.Find<CheckBox>(form, "checkBox9").Checked = true;
                Host.Click(form, "button5");
                // The column keeps its start and offsets: only rotation (FRONT to BACK, 3 to -3)
                // and depth (FRONT to BEHIND) change, and its plane stays LEFT.
                Assert.Equal(new[] { "BACK", "-3", "BEHIND", "LEFT", "1 2 3", "0 0 3000" }, new[] { "rotation", "rotationOffset", "depth", "plane", "startOffset", "start" }.Select(a => Host.Get(2, a)));
                // Beam 3 rises 3000 over 0.005, and its rotation and depth are flipped as the
                // column's are: BACK becomes FRONT, depth stays MIDDLE and its offset 4 becomes
                // -4.
                Assert.Equal(new[] { "FRONT", "MIDDLE", "-4" }, new[] { "rotation", "depth", "depthOffset" }.Select(a => Host.Get(3, a)));
                // The freeform part is reversed end for end, so its start becomes the old end 0 0
                // 3000. Its rotation BELOW becomes TOP and its plane offset 8 becomes -8, while
                // depth FRONT stays.
                Assert.Equal(new[] { "TOP", "-8", "FRONT", "0 0 3000" }, new[] { "rotation", "planeOffset", "depth", "start" }.Select(a => Host.Get(4, a)));
                // The contour is reversed but still starts at its first point: 0 0 0, 1 0 0, 1 1
                // 0, 0 1 0 becomes 0 0 0, 0 1 0, 1 1 0, 1 0 0.
                Assert.Equal(new[] { "0 0 0", "0 1 0", "1 1 0", "1 0 0" }, Host.Contour(5));
                Assert.Equal("MIDDLE", Host.Get(5, "depth"));
                // Plate depth swaps BEHIND and FRONT and leaves MIDDLE, as on plate 5.
                Assert.Equal("FRONT", Host.Get(6, "depth"));
            }
        }

        [Fact]
        public void AdvancedOptionsAreEnabledOnlyWithAdvancedAndTakeEffect() {
            // The beam here has rotation FRONT, and the column has rotation TOP.
            using (Form1 form = Host.Open(Beam.Replace("TOP", "FRONT"), Column.Replace("FRONT' rotationOffset", "TOP' rotationOffset"),
                    "<brep id='4' start='0 0 0' end='10 0 0' plane='RIGHT' rotation='BACK' rotationOffset='2' startOffset='1 2 3'/>",
                    "<picks><pick objects='1 2 4'/></picks>")) {
                CheckBox[] options = { Host.Find<CheckBox>(form, "checkBox5"), Host.Find<CheckBox>(form, "checkBox6"), Host.Find<CheckBox>(form, "checkBox7") };
                // The three advanced checkboxes stay disabled until the type list is on index 1.
                Assert.All(options, o => Assert.False(o.Enabled));
                Host.Find<ComboBox>(form, "comboBox1").SelectedIndex = 1;
                Assert.All(options, o => Assert.True(o.Enabled));
                foreach (CheckBox option in options) {
                    option.Checked = true;
                }
                Host.Click(form, "button5");
                // With all options on, the beam still swaps its ends and its rotation becomes
                // BACK, but its rotation offset 5 and plane LEFT stay. The end offsets only trade
                // places, without the sign changes seen in the first test.
                Assert.Equal(new[] { "BACK", "5", "LEFT", "-5 6 7", "10 20 30" }, new[] { "rotation", "rotationOffset", "plane", "startOffset", "endOffset" }.Select(a => Host.Get(1, a)));
                // The column's rotation TOP becomes BELOW with its offset 3 negated, but its depth
                // stays FRONT instead of becoming BEHIND as under Standard.
                Assert.Equal(new[] { "BELOW", "-3", "FRONT" }, new[] { "rotation", "rotationOffset", "depth" }.Select(a => Host.Get(2, a)));
                // The freeform part behaves like the beam: its missing endOffset, read as 0 0 0,
                // becomes its startOffset.
                Assert.Equal(new[] { "FRONT", "2", "RIGHT", "0 0 0", "1 2 3" }, new[] { "rotation", "rotationOffset", "plane", "startOffset", "endOffset" }.Select(a => Host.Get(4, a)));
            }
        }

        [Fact]
        public void UseSelectedObjectsWithNothingSelectedShowsTheNoticeAndChangesNothing() {
            // A pick is present, but with the selection option on it is not used, and nothing is
            // selected.
            using (Form1 form = Host.Open(Beam, "<picks><pick objects='1'/></picks>")) {
                Host.Find<CheckBox>(form, "checkBox9").Checked = true;
                Host.Click(form, "button5");
                // The notice may arrive after Click returns, so the test waits for it before
                // reading.
                Assert.True(Host.WaitFor(() => Host.Notices.Count > 0));
                Assert.Equal(new[] { "Select the objects in the model first" }, Host.TakeNotices());
                Assert.Equal("0 0 0", Host.Get(1, "start"));
            }
        }

        [Fact]
        public void ReadOnlyPartsWithoutTypeGiveOneNoticeAfterTheRun() {
            // All three parts are readonly, so every Modify fails. Beam 1 has a TYPE report
            // property; beam 2 and brep 3 do not.
            using (Form1 form = Host.Open(Beam.Replace("<beam id='1'", "<beam id='1' readonly='true'"),
                    "<beam id='2' type='BEAM' start='0 0 0' end='10 0 0' readonly='true'/>", "<brep id='3' start='0 0 0' end='10 0 0' readonly='true'/>",
                    "<picks><pick objects='1 2 3'/><pick objects='1'/></picks>")) {
                Host.Click(form, "button5");
                Assert.True(Host.WaitFor(() => Host.Notices.Count > 0));
                Host.Click(form, "button5");
                // Only the parts without TYPE are reported, in a single notice for the run. The
                // second run over beam 1 alone adds no notice.
                Assert.Equal(new[] { "Some parts could not be changed: the model does not let this tool modify them.\nThey have no TYPE report property and were left as they were." }, Host.TakeNotices());
                Assert.Equal("0 0 0", Host.Get(1, "start"));
            }
        }
    }
}
