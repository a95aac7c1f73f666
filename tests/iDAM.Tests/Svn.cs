using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace iDAM.Tests
{
    /// <summary>
    /// Test repositories made with svnadmin and read back with svn.
    /// </summary>
    static class Svn
    {
        /// <summary>A repository holding files (content: their own path) and folders (ending in '/').</summary>
        public static string CreateRepository(params string[] entries)
        {
            string dir = Ui.TempDir("repo");
            string repo = Path.Combine(dir, "repo");
            Run("svnadmin", "create \"" + repo + "\"");
            string import = Path.Combine(dir, "import");
            Directory.CreateDirectory(import);
            foreach (string entry in entries)
            {
                string path = Path.Combine(import, entry);
                // A trailing '/' marks a folder. Any other entry is a file whose text is the entry
                // itself, so "docs/a.txt" holds the string docs/a.txt.
                if (entry.EndsWith("/"))
                    Directory.CreateDirectory(path);
                else
                {
                    // Creates any missing parent folders first. For a bare name like a.txt the
                    // parent is the import folder, which already exists and is left as it is.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllText(path, entry);
                }
            }
            string url = "file://" + repo;
            Run("svn", "import -q -m \"最初\" \"" + import + "\" " + url);
            return url;
        }

        /// <summary>A working copy of url, for making further revisions.</summary>
        public static string CheckOut(string url)
        {
            string wc = Ui.TempDir("wc");
            Run("svn", "checkout -q " + url + " \"" + wc + "\"");
            return wc;
        }

        public static string Run(string program, string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo(program, arguments);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            // Makes svn use a UTF-8 locale, so non-ASCII text such as the import message and file
            // names passes through unchanged.
            psi.EnvironmentVariables["LC_ALL"] = "C.UTF-8";
            using (Process p = Process.Start(psi))
            {
                // Standard error is drained asynchronously while standard output is read to the
                // end, so neither pipe can fill and block the child process.
                var error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new InvalidOperationException(program + " " + arguments + ": " + error.Result);
                return output;
            }
        }

        /// <summary>Every path in the repository, folders ending in '/'.</summary>
        public static List<string> List(string url)
        {
            // svn list -R prints one path per line, with folders ending in '/'. Trimming removes
            // any '\r', empty lines are dropped, and the result is sorted.
            return Run("svn", "list -R " + url).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).OrderBy(l => l).ToList();
        }
    }
}
