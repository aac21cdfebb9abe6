/*
 * Checks the dialog's own services end to end. Host.Open builds a model from the given XML
 * fragments and shows Form1 over it. Every test disposes its form through using. Tests that change
 * process-wide state restore it in finally so the other tests run unaffected: the UI culture, an
 * environment variable, and files beside the binary or in the temp folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CS_Flip_ML029.Tests
{
    /// <summary>The dialog's own services: start, texts, position, save/load, help, close and the host's exit.</summary>
    public class DialogTests
    {
        [Fact]
        public void OpensWithItsTabsAndVersion() {
            using (Form1 form = Host.Open()) {
                // Tab titles are compared in order, so adding, renaming or reordering a tab breaks
                // this check.
                Assert.Equal(new[] { "Flip", "Section position", "Plates", "About" }, Host.Find<TabControl>(form, "tabControl1").TabPages.Cast<TabPage>().Select(t => t.Text));
                // The label shows the assembly version, so the expected text follows whatever
                // version the build sets.
                Assert.Equal(typeof(Form1).Assembly.GetName().Version.ToString(), Host.Find<Label>(form, "label26").Text);
                // The type list starts on Standard; its index 1 is the type that enables the
                // advanced options in the other tests.
                Assert.Equal("Standard", Host.Find<ComboBox>(form, "comboBox1").Text);
            }
        }

        [Fact]
        public void TextsOfTheUsersLanguageComeFirstThenEnglishThenTheKey() {
            // The German file holds only two keys, so the lookups below show each level of the
            // fallback: SelectParts comes from German, SelectErectionPlate from English, and an
            // unknown key comes back as the key itself.
            string german = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ML029.de.txt");
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            File.WriteAllLines(german, new[] { "button5=Umdrehen", "SelectParts=Teile wählen" });
            // Set before Host.Open so the form picks its texts in German as it starts.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            try {
                using (Form1 form = Host.Open("<beam id='1' start='0 0 0' end='1 0 0'/>")) {
                    Assert.Equal("Umdrehen", Host.Find<Button>(form, "button5").Text);
                    // Using the selection with nothing selected raises a notice. Its text stays
                    // English because the German file has no entry for it, showing that the
                    // fallback works key by key.
                    Host.Find<CheckBox>(form, "checkBox9").Checked = true;
                    Host.Click(form, "button5");
                    Assert.Equal(new[] { "Select the objects in the model first" }, Host.TakeNotices());
                }
                cs_net_lib.CSLocalization texts = new cs_net_lib.CSLocalization("ML029");
                Assert.Equal(new[] { "Teile wählen", "Pick the reference contour plate", "NoSuchKey" }, new[] { "SelectParts", "SelectErectionPlate", "NoSuchKey" }.Select(texts.GetText));
            } finally {
                Thread.CurrentThread.CurrentUICulture = culture;
                File.Delete(german);
            }
        }

        [Fact]
        public void TheDialogOpensWhereItWasClosed() {
            using (Form1 form = Host.Open()) {
                // button3 closes the dialog. The second Open must then place the new form at the
                // location it had when closed.
                form.Location = new System.Drawing.Point(140, 90);
                Host.Click(form, "button3");
                Assert.False(form.Visible);
            }
            using (Form1 form = Host.Open()) {
                Assert.Equal(new System.Drawing.Point(140, 90), form.Location);
            }
        }

        [Fact]
        public void SaveLoadRestoresTheBoundControlsOnly() {
            using (Form1 form = Host.Open()) {
                ComboBox type = Host.Find<ComboBox>(form, "comboBox1");
                CheckBox swap = Host.Find<CheckBox>(form, "checkBox5");
                TabControl tabs = Host.Find<TabControl>(form, "tabControl1");
                // Index 1 of the type list also enables the swap checkbox, which is why its
                // Enabled is expected true after loading.
                type.SelectedIndex = 1;
                swap.Checked = true;
                Host.Find<Tekla.Structures.Dialog.UIControls.SaveLoad>(form, "saveLoad1").SaveAsText = "mine";
                Host.Find<Button>(form, "saveButton").PerformClick();
                type.SelectedIndex = 0;
                swap.Checked = false;
                tabs.SelectedIndex = 2;
                Host.Find<Button>(form, "loadButton").PerformClick();
                // Only bound controls come back: the type returns to 1 and swap to true, while the
                // tab index set after saving stays 2, because the tab control is not saved.
                Assert.Equal(new object[] { 1, true, true, 2 }, new object[] { type.SelectedIndex, swap.Checked, swap.Enabled, tabs.SelectedIndex });
                // Settings are written next to the model file as the chosen name plus ".Form1".
                // The line count pins how many values are saved, so adding or removing a bound
                // control changes it.
                string saved = Path.Combine(Path.GetDirectoryName(Host.ModelPath), "mine.Form1");
                Assert.Equal(12, File.ReadAllLines(saved).Length);
            }
        }

        [Fact]
        public void F1OpensTheHelpPageOfTheTool() {
            // The script writes the arguments it is started with to the log file, and
            // MONO_HELP_VIEWER makes the help call run it. The test needs a Unix shell and chmod.
            string viewer = Path.Combine(Path.GetTempPath(), "ml029-viewer-" + Guid.NewGuid().ToString("N"));
            string opened = viewer + ".log";
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            try {
                using (Form1 form = Host.Open()) {
                    // F1 reaches the focused control as the window system hands it a key (SendKeys needs a window manager).
                    Control focused = form.ActiveControl;
                    // The key message is built by hand and handed to the protected WndProc through
                    // reflection.
                    object[] key = { Message.Create(focused.Handle, 0x100, (IntPtr)Keys.F1, IntPtr.Zero) };
                    typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(focused, key);
                    // The viewer runs as its own process, so the test polls until the log has
                    // content instead of reading it at once.
                    Assert.True(Host.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0));
                    Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ML029.html"), File.ReadAllText(opened).Trim());
                }
            } finally {
                // Clears the variable and removes the script and log even when an assertion fails.
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
                File.Delete(viewer);
                File.Delete(opened);
            }
        }

        [Fact]
        public void TheDialogClosesWhenTheHostExits() {
            using (Form1 form = Host.Open()) {
                // Deleting the model file counts as the host exiting. The form then disposes
                // itself asynchronously, so the test waits for it.
                File.Delete(Host.ModelPath);
                Assert.True(Host.WaitFor(() => form.IsDisposed));
            }
        }
    }
}
