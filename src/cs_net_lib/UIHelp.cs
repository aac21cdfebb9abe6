using System;
using System.IO;
using System.Windows.Forms;
using Tekla.Structures.Dialog.UIControls;

namespace cs_net_lib
{
    /// <summary>F1 on the form opens the tool's help page, TOOL.html beside the program.</summary>
    public class UIHelp
    {
        public UIHelp(Form form, HelpProvider helpProvider, string tool) {
            helpProvider.HelpNamespace = Page(tool);
            form.KeyPreview = true;
            form.KeyDown += (sender, e) => {
                if (e.KeyCode == Keys.F1 && !e.Handled) {
                    Help.ShowHelp(form, helpProvider.HelpNamespace);
                    e.Handled = true;
                }
            };
        }

        /// <summary>As above, and the help of the save/load strip points at the same page.</summary>
        public UIHelp(Form form, HelpProvider helpProvider, SaveLoad saveLoad, string tool) : this(form, helpProvider, tool) {
            saveLoad.HelpUrl = Page(tool);
        }

        private static string Page(string tool) {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tool + ".html");
        }
    }
}
