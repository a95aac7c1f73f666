using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using iDAM.Tree;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iDAM.Tests
{
    /// <summary>
    /// Runs each test body on one UI thread and answers, in order, the modal dialogs it opens.
    /// An answer returns null to be asked again on the next tick, true once it has dealt with the
    /// dialog, false to step aside for the next answer.
    /// </summary>
    static class Ui
    {
        static readonly Control s_Marshal;
        static readonly List<Func<Form, bool?>> s_Answers = new List<Func<Form, bool?>>();
        static bool s_Posted;
        static Form s_Handled;
        static DateTime s_UnexpectedSince = DateTime.MaxValue;
        static int s_TempCount;

        /// <summary>Titles of the dialogs answered, and the text of each message box.</summary>
        public static readonly List<string> Seen = new List<string>();

        public static readonly string Root = Path.Combine(Path.GetTempPath(), "iDAM-tests-" + Process.GetCurrentProcess().Id);

        static Ui()
        {
            // The settings folder (ApplicationData under Mono) is this run's own.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", TempDir("config"));
            ManualResetEvent ready = new ManualResetEvent(false);
            Control marshal = null;
            Thread thread = new Thread(() =>
            {
                marshal = new Control();
                IntPtr handle = marshal.Handle;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                timer.Tick += delegate { Tick(); };
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            s_Marshal = marshal;
        }

        public static string TempDir(string name)
        {
            string path = Path.Combine(Root, name + "-" + Interlocked.Increment(ref s_TempCount));
            Directory.CreateDirectory(path);
            return path;
        }

        public static string SettingsFolder
        {
            get { return Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "iDAM"); }
        }

        /// <summary>Runs body on the UI thread; every answer given must have been used.</summary>
        public static void Run(Action body, params Func<Form, bool?>[] answers)
        {
            Exception error = null;
            IAsyncResult run = s_Marshal.BeginInvoke((MethodInvoker)delegate
            {
                Seen.Clear();
                s_Answers.Clear();
                foreach (Func<Form, bool?> answer in answers)
                    s_Answers.Add(answer);
                try { body(); }
                catch (Exception e) { error = e; }
            });
            if (!run.AsyncWaitHandle.WaitOne(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("the test did not end; seen: " + string.Join(" | ", Seen));
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            Assert.True(s_Answers.Count == 0, "a dialog that was expected did not appear; seen: " + string.Join(" | ", Seen));
        }

        static void Tick()
        {
            if (s_Posted)
                return;
            Form top = null;
            foreach (Form f in new List<Form>(OpenForms()))
                if (f.Modal && f.Visible && !f.IsDisposed)
                    top = f;
            if (top == null || top == s_Handled)
                return;
            if (s_Answers.Count == 0)
            {
                // A dialog nobody expected: noted and cancelled, so the test ends and says so.
                if (s_UnexpectedSince == DateTime.MaxValue)
                    s_UnexpectedSince = DateTime.Now;
                else if (DateTime.Now - s_UnexpectedSince > TimeSpan.FromSeconds(5))
                {
                    Seen.Add("unexpected: " + Describe(top));
                    s_UnexpectedSince = DateTime.MaxValue;
                    top.DialogResult = DialogResult.Cancel;
                }
                return;
            }
            s_UnexpectedSince = DateTime.MaxValue;
            Func<Form, bool?> answer = s_Answers[0];
            s_Answers.RemoveAt(0);
            // The answer runs outside the timer, so that a dialog it opens in turn (a refusal
            // shown while closing) is answered by the next one.
            s_Posted = true;
            s_Marshal.BeginInvoke((MethodInvoker)delegate
            {
                s_Posted = false;
                Form previous = s_Handled;
                s_Handled = top;
                int seen = Seen.Count;
                Seen.Add(Describe(top));
                bool? result;
                try
                {
                    result = answer(top);
                }
                catch (Exception e)
                {
                    // An answer that does not fit the dialog: noted, and the dialog cancelled.
                    Seen[seen] = "error: " + Seen[seen] + ": " + e.Message;
                    top.DialogResult = DialogResult.Cancel;
                    result = true;
                }
                if (result != true)
                {
                    Seen.RemoveAt(seen);
                    s_Handled = previous;
                }
                if (result == null)
                    s_Answers.Insert(0, answer);
            });
        }

        static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms)
                yield return f;
        }

        static string Describe(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text != null ? (string)text.GetValue(f) : f.Text;
        }

        /// <summary>Closes the dialog with result (OK, Yes, No, Cancel ...).</summary>
        public static Func<Form, bool?> Press(DialogResult result)
        {
            return f => { f.DialogResult = result; return true; };
        }

        /// <summary>Fills the dialog's controls, then closes it with OK.</summary>
        public static Func<Form, bool?> Fill(Action<Form> fill)
        {
            return f => { fill(f); f.DialogResult = DialogResult.OK; return true; };
        }

        /// <summary>Waits until a checkout or commit dialog has finished, then presses its OK.</summary>
        public static bool? Done(Form f)
        {
            if (!(f is frmRepositoryCheckOut) && !(f is frmRepositoryCommit))
                return false;
            Button ok = Find<Button>(f, "btnOK");
            if (!ok.Enabled)
                return null;
            ok.PerformClick();
            return true;
        }

        /// <summary>Types path as the file name of an open or save file dialog and presses its button.</summary>
        public static Func<Form, bool?> ChooseFile(string path)
        {
            return f =>
            {
                foreach (Control c in f.Controls)
                {
                    if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                        c.Text = path;
                }
                ButtonOf(f, "Open", "Save").PerformClick();
                return true;
            };
        }

        /// <summary>Selects path in a folder dialog's tree and presses OK.</summary>
        public static Func<Form, bool?> ChooseFolder(string path)
        {
            return f =>
            {
                Control tree = f.Controls.Cast<Control>().First(c => c.GetType().Name == "FolderBrowserTreeView");
                tree.GetType().GetProperty("SelectedPath").SetValue(tree, path, null);
                ButtonOf(f, "OK").PerformClick();
                return true;
            };
        }

        static Button ButtonOf(Form f, params string[] texts)
        {
            foreach (Control c in f.Controls)
            {
                if (c is Button && Array.IndexOf(texts, c.Text) >= 0)
                    return (Button)c;
            }
            throw new InvalidOperationException("no button " + texts[0] + " in " + f.Text);
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            T control = FindOrNull<T>(root, name);
            if (control != null)
                return control;
            FieldInfo field = root.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null)
                return (T)field.GetValue(root);
            throw new InvalidOperationException(name + " not found in " + root.GetType().Name);
        }

        static T FindOrNull<T>(Control root, string name) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c.Name == name && c is T)
                    return (T)c;
                T found = FindOrNull<T>(c, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>A tree in a shown window, as frmMain holds it, for the jobs behind the licence check.</summary>
        public static TreeViewEx NewTree()
        {
            Form host = new Form();
            host.ClientSize = new System.Drawing.Size(400, 500);
            TreeViewEx tree = new TreeViewEx();
            tree.Dock = DockStyle.Fill;
            host.Controls.Add(tree);
            host.Show();
            return tree;
        }

        public static void Close(TreeViewEx tree)
        {
            tree.FindForm().Dispose();
        }
    }
}
