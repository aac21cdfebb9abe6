/*
 * Keeps a form's screen location between runs in a per-user text file named after the form's full
 * type name, holding "X Y". The constructor only subscribes handlers: Store runs on every
 * FormClosed, and Restore runs on Load only when restore is true. The object must therefore exist
 * before the form loads. Without a saved file, the form opens where Windows Forms places it.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace cs_net_lib
{
    /// <summary>
    /// Stores where the form was when it closed (a small per-user file) and, with restore, opens it
    /// there again.
    /// </summary>
    public class UIPosition
    {
        private readonly Form form;
        private readonly string file;

        public UIPosition(Form form, bool restore) {
            this.form = form;
            this.file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "cs_net_lib", form.GetType().FullName + ".position");
            if (restore) {
                form.Load += this.Restore;
            }
            form.FormClosed += this.Store;
        }

        private void Restore(object sender, EventArgs e) {
            if (File.Exists(this.file)) {
                string[] xy = File.ReadAllText(this.file).Split(' ');
                // Reads back the text Store writes; for example, "140 90" puts the form's top-left
                // corner at (140, 90).
                this.form.Location = new System.Drawing.Point(int.Parse(xy[0]), int.Parse(xy[1]));
            }
        }

        private void Store(object sender, FormClosedEventArgs e) {
            // Creates the cs_net_lib folder first, so the first save for a user does not fail on a
            // missing directory.
            Directory.CreateDirectory(Path.GetDirectoryName(this.file));
            File.WriteAllText(this.file, this.form.Location.X + " " + this.form.Location.Y);
        }
    }
}
