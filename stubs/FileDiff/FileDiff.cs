// Stand-in for the compare tool that frmRepositoryPropertyFile's 比較 starts with two files:
// a window that shows what Debian's diff prints for them.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

static class FileDiff
{
    [STAThread]
    static void Main(string[] args)
    {
        ProcessStartInfo psi = new ProcessStartInfo("diff", "-u \"" + args[0] + "\" \"" + args[1] + "\"");
        psi.UseShellExecute = false;
        psi.RedirectStandardOutput = true;
        string text;
        using (Process p = Process.Start(psi))
        {
            text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
        }

        Form form = new Form();
        form.Text = "比較";
        form.Size = new Size(640, 480);
        TextBox box = new TextBox();
        box.Multiline = true;
        box.ReadOnly = true;
        box.ScrollBars = ScrollBars.Both;
        box.WordWrap = false;
        box.Dock = DockStyle.Fill;
        box.Font = new Font(FontFamily.GenericMonospace, 9);
        box.Text = text.Length == 0 ? "違いはありません" : text.Replace("\n", "\r\n");
        form.Controls.Add(box);
        Application.Run(form);
    }
}
