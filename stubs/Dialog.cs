// Stand-in for the host's Open API (Tekla.Structures.Dialog and .Dialog.UIControls): the dialog base
// form, its attribute binding and the save/load strip, as Form1 calls them. The host is a CAD program
// and is not rebuilt; see README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Tekla.Structures.Dialog
{
    public class ApplicationFormBase : Form
    {
        protected internal StructuresExtender structuresExtender = new StructuresExtender();

        /// <summary>The host would load the dialog's standard values here; the stand-in has none.</summary>
        public void InitializeForm() {
        }
    }

    /// <summary>Records each control's attribute name, attribute type name and bind property.</summary>
    public class StructuresExtender
    {
        internal readonly Dictionary<object, string> AttributeNames = new Dictionary<object, string>();
        internal readonly Dictionary<object, string> AttributeTypeNames = new Dictionary<object, string>();
        internal readonly Dictionary<object, string> BindPropertyNames = new Dictionary<object, string>();

        public void SetAttributeName(object control, string name) {
            this.AttributeNames[control] = name;
        }

        public void SetAttributeTypeName(object control, string name) {
            this.AttributeTypeNames[control] = name;
        }

        public void SetBindPropertyName(object control, string name) {
            this.BindPropertyNames[control] = name;
        }
    }
}

namespace Tekla.Structures.Dialog.UIControls
{
    /// <summary>A strip with a name box and Save, Load and Help buttons. Save writes each bound control's
    /// attribute name and value to a file named after the name box beside the model file; Load sets them back.</summary>
    public class SaveLoad : UserControl
    {
        public enum HelpFileTypeEnum { General }

        private readonly TextBox name = new TextBox() { Text = "standard", Width = 150 };

        public HelpFileTypeEnum HelpFileType;
        public string HelpKeyword;
        public string HelpUrl;
        public string UserDefinedHelpFilePath;

        public SaveLoad() {
            FlowLayoutPanel strip = new FlowLayoutPanel() { Dock = DockStyle.Fill };
            Button save = new Button() { Text = "Save", Name = "saveButton" };
            Button load = new Button() { Text = "Load", Name = "loadButton" };
            Button help = new Button() { Text = "Help", Name = "helpButton" };
            save.Click += (s, e) => File.WriteAllLines(this.FileName, this.Bound().Select(b => b.Key + "=" + Convert.ToString(this.Property(b.Value).GetValue(b.Value), CultureInfo.InvariantCulture)));
            load.Click += (s, e) => this.Load();
            help.Click += (s, e) => Help.ShowHelp(this, this.HelpUrl);
            strip.Controls.AddRange(new Control[] { this.name, save, load, help });
            this.Controls.Add(strip);
        }

        public string SaveAsText {
            get { return this.name.Text; }
            set { this.name.Text = value; }
        }

        private string FileName {
            get { return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Model.Store.Path)), this.name.Text + "." + this.FindForm().Name); }
        }

        private StructuresExtender Extender {
            get { return ((ApplicationFormBase)this.FindForm()).structuresExtender; }
        }

        /// <summary>The controls that have an attribute name, by that name.</summary>
        private Dictionary<string, Control> Bound() {
            return this.Extender.AttributeNames.Where(a => a.Value != null && a.Key is Control).ToDictionary(a => a.Value, a => (Control)a.Key);
        }

        private System.Reflection.PropertyInfo Property(Control control) {
            return control.GetType().GetProperty(this.Extender.BindPropertyNames[control]);
        }

        private new void Load() {
            if (!File.Exists(this.FileName)) {
                return;
            }
            Dictionary<string, Control> bound = this.Bound();
            foreach (string line in File.ReadAllLines(this.FileName)) {
                string[] pair = line.Split(new[] { '=' }, 2);
                Control control;
                if (pair.Length == 2 && bound.TryGetValue(pair[0], out control)) {
                    System.Reflection.PropertyInfo property = this.Property(control);
                    property.SetValue(control, Convert.ChangeType(pair[1], property.PropertyType, CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
