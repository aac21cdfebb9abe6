using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace cs_net_lib
{
    /// <summary>
    /// The texts of a tool, read from the plain files TOOL.LANGUAGE.txt beside the program (one
    /// key=text a line): those of the user's UI language over the English ones.
    /// </summary>
    public class CSLocalization
    {
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public CSLocalization(string tool) {
            this.Read(tool + ".en.txt");
            this.Read(tool + "." + CultureInfo.CurrentUICulture.TwoLetterISOLanguageName + ".txt");
        }

        private void Read(string name) {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
            if (!File.Exists(file)) {
                return;
            }
            foreach (string line in File.ReadAllLines(file)) {
                int i = line.IndexOf('=');
                if (i > 0) {
                    this.texts[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
        }

        /// <summary>The text of key, or the key itself where there is none.</summary>
        public string GetText(string key) {
            string text;
            return this.texts.TryGetValue(key, out text) ? text : key;
        }

        /// <summary>Sets the Text of the control and of each control inside it that has an entry under its Name.</summary>
        public void Localize(Control control) {
            string text;
            if (this.texts.TryGetValue(control.Name, out text)) {
                control.Text = text;
            }
            foreach (Control child in control.Controls) {
                this.Localize(child);
            }
        }
    }
}
