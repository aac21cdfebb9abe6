using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CS_Flip_ML029.Tests
{
    public class DialogTests
    {
        [Fact]
        public void OpensWithItsTabsAndVersion() {
            using (Form1 form = Host.Open()) {
                Assert.Equal(new[] { "Flip", "Section position", "Plates", "About" }, Host.Find<TabControl>(form, "tabControl1").TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal(typeof(Form1).Assembly.GetName().Version.ToString(), Host.Find<Label>(form, "label26").Text);
                Assert.Equal("Standard", Host.Find<ComboBox>(form, "comboBox1").Text);
            }
        }
    }
}
