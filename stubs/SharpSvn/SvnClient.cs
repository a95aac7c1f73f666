// Stand-in for SharpSvn.SvnClient. The real library is a Windows-only mixed-mode assembly that
// Mono cannot load, so each call runs Debian's svn command and reads its output (XML where svn
// has it). A failing svn raises an exception that carries svn's own message.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace SharpSvn
{
    public class SvnClient : IDisposable
    {
        public event EventHandler<SvnNotifyEventArgs> Notify;
        public event EventHandler<SvnCommittingEventArgs> Committing;

        /// <summary>
        /// Dispose has an empty body here, while SharpSvn's SvnClient frees its native resources.
        /// </summary>
        public void Dispose()
        {
        }

        public void List(Uri target, EventHandler<SvnListEventArgs> listHandler)
        {
            XmlDocument info = RunXml("info", "--xml", target.AbsoluteUri);
            XmlElement entry = (XmlElement)info.SelectSingleNode("/info/entry");
            Uri url = new Uri(entry.SelectSingleNode("url").InnerText);
            string name = Uri.UnescapeDataString(url.Segments[url.Segments.Length - 1].TrimEnd('/'));
            if (entry.GetAttribute("kind") != "dir")
            {
                listHandler(this, new SvnListEventArgs(name, new SvnDirEntry(SvnNodeKind.File), url, url));
                return;
            }

            Uri baseUri = new Uri(url.AbsoluteUri + "/");
            listHandler(this, new SvnListEventArgs(name, new SvnDirEntry(SvnNodeKind.Directory), baseUri, baseUri));
            foreach (XmlElement child in RunXml("list", "--xml", target.AbsoluteUri).SelectNodes("/lists/list/entry"))
            {
                string childName = child.SelectSingleNode("name").InnerText;
                bool isDirectory = child.GetAttribute("kind") == "dir";
                Uri entryUri = new Uri(baseUri, Uri.EscapeDataString(childName) + (isDirectory ? "/" : ""));
                listHandler(this, new SvnListEventArgs(childName,
                    new SvnDirEntry(isDirectory ? SvnNodeKind.Directory : SvnNodeKind.File), baseUri, entryUri));
            }
        }

        public bool CheckOut(SvnUriTarget url, string path, out SvnUpdateResult result)
        {
            string output = Run("checkout", url.TargetName, path);
            RaiseNotify(output);
            result = new SvnUpdateResult(ReadRevision(output, "Checked out revision "));
            return true;
        }

        public bool Merge(string targetPath, SvnTarget mergeFrom, SvnRevisionRange mergeRange)
        {
            RaiseNotify(Run("merge", "-r", mergeRange.StartRevision + ":" + mergeRange.EndRevision, mergeFrom.TargetName, targetPath));
            return true;
        }

        public bool Log(Uri target, SvnLogArgs args, EventHandler<SvnLogEventArgs> logHandler)
        {
            List<string> arguments = new List<string> { "log", "--xml", "-v", "-r", "HEAD:" + args.End };
            if (args.Limit > 0)
            {
                arguments.Add("-l");
                arguments.Add(args.Limit.ToString());
            }
            arguments.Add(target.AbsoluteUri);

            foreach (XmlElement entry in RunXml(arguments.ToArray()).SelectNodes("/log/logentry"))
            {
                List<SvnChangeItem> changedPaths = new List<SvnChangeItem>();
                foreach (XmlElement path in entry.SelectNodes("paths/path"))
                {
                    changedPaths.Add(new SvnChangeItem(path.InnerText,
                        path.HasAttribute("copyfrom-path") ? path.GetAttribute("copyfrom-path") : null));
                }
                XmlNode date = entry.SelectSingleNode("date");
                logHandler(this, new SvnLogEventArgs(
                    long.Parse(entry.GetAttribute("revision")),
                    date == null ? DateTime.MinValue : DateTime.Parse(date.InnerText, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal),
                    TextOf(entry, "author"),
                    TextOf(entry, "msg"),
                    changedPaths));
            }
            return true;
        }

        public bool Commit(ICollection<string> paths, SvnCommitArgs args, out SvnCommitResult result)
        {
            if (Committing != null)
                Committing(this, new SvnCommittingEventArgs());

            string messageFile = Path.GetTempFileName();
            try
            {
                File.WriteAllText(messageFile, args.LogMessage ?? "", new UTF8Encoding(false));
                List<string> arguments = new List<string> { "commit", "--encoding", "UTF-8", "-F", messageFile };
                arguments.AddRange(paths);
                string output = Run(arguments.ToArray());
                RaiseNotify(output);
                // svn prints no revision when there was nothing to commit.
                result = output.Contains("Committed revision ") ? new SvnCommitResult(ReadRevision(output, "Committed revision ")) : null;
            }
            finally
            {
                File.Delete(messageFile);
            }
            return true;
        }

        public bool Add(string path)
        {
            Run("add", path);
            return true;
        }

        public bool Delete(string path)
        {
            Run("delete", path);
            return true;
        }

        public bool Move(string sourcePath, string toPath)
        {
            Run("move", sourcePath, toPath);
            return true;
        }

        private static readonly string Root = Path.GetPathRoot(Path.GetTempPath());
        private static readonly Regex CommitLine = new Regex(@"^(Adding|Deleting|Sending|Replacing) +(?:\(bin\) +)?(.+)$");
        private static readonly Regex UpdateLine = new Regex(@"^([ADUCGER ]{4}) (\S.*)$");

        private void RaiseNotify(string output)
        {
            // Notify fires only after svn has finished, from its printed lines, and not as each
            // path is processed as in SharpSvn. Lines that match neither pattern raise nothing.
            foreach (string line in output.Split('\n'))
            {
                string text = line.TrimEnd('\r');
                Match m = CommitLine.Match(text);
                SvnNotifyAction action;
                string path;
                if (m.Success)
                {
                    path = m.Groups[2].Value;
                    switch (m.Groups[1].Value)
                    {
                        case "Adding": action = SvnNotifyAction.CommitAdded; break;
                        case "Deleting": action = SvnNotifyAction.CommitDeleted; break;
                        case "Replacing": action = SvnNotifyAction.CommitReplaced; break;
                        default: action = SvnNotifyAction.CommitModified; break;
                    }
                }
                else
                {
                    m = UpdateLine.Match(text);
                    if (!m.Success)
                        continue;
                    path = m.Groups[2].Value;
                    string status = m.Groups[1].Value.Trim();
                    action = status == "A" ? SvnNotifyAction.UpdateAdd
                        : status == "D" ? SvnNotifyAction.UpdateDelete : SvnNotifyAction.UpdateUpdate;
                }
                if (Notify != null)
                    Notify(this, new SvnNotifyEventArgs(Path.GetFullPath(Path.Combine(Root, path)), action));
            }
        }

        private static long ReadRevision(string output, string prefix)
        {
            int start = output.LastIndexOf(prefix) + prefix.Length;
            return long.Parse(output.Substring(start, output.IndexOf('.', start) - start));
        }

        private static string TextOf(XmlElement element, string name)
        {
            // A revision without that property (no author, no log message) gives null.
            XmlNode node = element.SelectSingleNode(name);
            return node == null ? null : node.InnerText;
        }

        private static XmlDocument RunXml(params string[] arguments)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(Run(arguments));
            return document;
        }

        private static string Run(params string[] arguments)
        {
            StringBuilder commandLine = new StringBuilder("--non-interactive");
            foreach (string argument in arguments)
            {
                commandLine.Append(" \"");
                commandLine.Append(argument.Replace("\\", "\\\\").Replace("\"", "\\\""));
                commandLine.Append('"');
            }

            ProcessStartInfo psi = new ProcessStartInfo("svn", commandLine.ToString());
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            // svn prints the paths it notifies relative to the folder it runs in.
            psi.WorkingDirectory = Root;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.StandardOutputEncoding = Encoding.UTF8;
            psi.StandardErrorEncoding = Encoding.UTF8;
            // English messages (they are parsed above) with UTF-8 file names.
            psi.EnvironmentVariables["LC_ALL"] = "C.UTF-8";

            using (Process process = Process.Start(psi))
            {
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // Every public call here returns true and fails with InvalidOperationException,
                // where SharpSvn throws an SvnException.
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(error.Result.Trim());
                return output;
            }
        }
    }
}
