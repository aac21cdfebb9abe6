using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CS_Flip_ML029;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CS_Flip_ML029.Tests
{
    /// <summary>
    /// Opens Form1 as Program does, on a model file the test writes, and reads that file back. The
    /// tests share TEKLA_MODEL and Form1's static model, so they run one at a time.
    /// </summary>
    public static class Host
    {
        /// <summary>The texts of the message boxes shown since the last Open; each is closed as it shows.</summary>
        public static readonly List<string> Notices = new List<string>();
        public static string ModelPath;

        static Host() {
            System.Reflection.FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", System.Reflection.BindingFlags.NonPublic)
                .GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Thread closer = new Thread(() => {
                while (true) {
                    Thread.Sleep(50);
                    try {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray()) {
                            lock (Notices) {
                                Notices.Add((string)text.GetValue(box));
                            }
                            box.BeginInvoke(new MethodInvoker(box.Close));
                            Thread.Sleep(200);
                        }
                    } catch (InvalidOperationException) {
                    }
                }
            });
            closer.IsBackground = true;
            closer.Start();
        }

        /// <summary>Writes a model of the given parts and elements, opens Form1 on it and shows it.</summary>
        public static Form1 Open(params string[] elements) {
            ModelPath = Path.Combine(Path.GetTempPath(), "ml029-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(ModelPath, "<model>" + String.Join("", elements).Replace('\'', '"') + "</model>");
            Environment.SetEnvironmentVariable("TEKLA_MODEL", ModelPath);
            lock (Notices) {
                Notices.Clear();
            }
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Form form, string name) where T : Control {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Shows the tab that holds the named button, as a user does, and clicks it.</summary>
        public static void Click(Form form, string button) {
            Button b = Find<Button>(form, button);
            Find<TabControl>(form, "tabControl1").SelectedTab = (TabPage)b.Parent;
            Application.DoEvents();
            b.PerformClick();
            Application.DoEvents();
        }

        /// <summary>Pumps the dialog's messages until the condition holds, at most ten seconds.</summary>
        public static bool WaitFor(Func<bool> condition) {
            for (DateTime end = DateTime.Now.AddSeconds(10); DateTime.Now < end; Thread.Sleep(20)) {
                Application.DoEvents();
                if (condition()) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Waits for the pick threads to take every pick and to end.</summary>
        public static void WaitForPicks() {
            WaitFor(() => !Model().Root.Elements("picks").Elements().Any());
            Thread.Sleep(500);
            Application.DoEvents();
        }

        public static XDocument Model() {
            for (int i = 0; ; i++) {
                try {
                    // Shares writing, so that the stand-in may write the model while the test reads it.
                    using (FileStream file = new FileStream(ModelPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                        return XDocument.Load(file);
                    }
                } catch (Exception) when (i < 20) {
                    Thread.Sleep(20);
                }
            }
        }

        public static XElement Part(int id) {
            return Model().Root.Elements().Single(e => (int?)e.Attribute("id") == id);
        }

        public static string Get(int id, string attribute) {
            return (string)Part(id).Attribute(attribute);
        }

        /// <summary>The contour points of a plate, "x y z" each.</summary>
        public static string[] Contour(int id) {
            return Part(id).Elements("point").Select(p => p.Value).ToArray();
        }

        public static string[] TakeNotices() {
            lock (Notices) {
                string[] taken = Notices.ToArray();
                Notices.Clear();
                return taken;
            }
        }
    }
}
