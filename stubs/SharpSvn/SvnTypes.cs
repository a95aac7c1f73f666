// Stand-in for the SharpSvn library: the argument, result and event types that iDAM uses.
// The work itself is done by SvnClient through Debian's svn command.
using System;
using System.Collections.Generic;

namespace SharpSvn
{
    /// <summary>
    /// This stub has only File and Directory, so the default value is File, while SharpSvn's enum
    /// also has None and Unknown.
    /// </summary>
    public enum SvnNodeKind { File, Directory }

    /// <summary>
    /// Only the seven actions this client reports are listed, and SharpSvn's enum has many more.
    /// </summary>
    public enum SvnNotifyAction { UpdateAdd, UpdateDelete, UpdateUpdate, CommitAdded, CommitDeleted, CommitModified, CommitReplaced }

    public abstract class SvnTarget
    {
        internal abstract string TargetName { get; }
    }

    public class SvnUriTarget : SvnTarget
    {
        private Uri m_Uri;

        public SvnUriTarget(Uri uri) { m_Uri = uri; }

        internal override string TargetName { get { return m_Uri.AbsoluteUri; } }

        public static implicit operator SvnUriTarget(Uri uri) { return new SvnUriTarget(uri); }
    }

    public class SvnRevisionRange
    {
        public SvnRevisionRange(long start, long end) { StartRevision = start; EndRevision = end; }
        public long StartRevision { get; private set; }
        public long EndRevision { get; private set; }
    }

    public class SvnLogArgs
    {
        public long End { get; set; }
        public int Limit { get; set; }
    }

    public class SvnCommitArgs
    {
        public string LogMessage { get; set; }
    }

    public class SvnUpdateResult
    {
        internal SvnUpdateResult(long revision) { Revision = revision; }
        public long Revision { get; private set; }
    }

    public class SvnCommitResult
    {
        internal SvnCommitResult(long revision) { Revision = revision; }
        public long Revision { get; private set; }
    }

    public class SvnNotifyEventArgs : EventArgs
    {
        internal SvnNotifyEventArgs(string fullPath, SvnNotifyAction action) { FullPath = fullPath; Action = action; }
        public string FullPath { get; private set; }
        public SvnNotifyAction Action { get; private set; }
    }

    public class SvnCommittingEventArgs : EventArgs
    {
    }

    public class SvnDirEntry
    {
        internal SvnDirEntry(SvnNodeKind kind) { NodeKind = kind; }
        public SvnNodeKind NodeKind { get; private set; }
    }

    public class SvnListEventArgs : EventArgs
    {
        internal SvnListEventArgs(string name, SvnDirEntry entry, Uri baseUri, Uri entryUri)
        {
            Name = name; Entry = entry; BaseUri = baseUri; EntryUri = entryUri;
        }
        public string Name { get; private set; }
        public SvnDirEntry Entry { get; private set; }
        public Uri BaseUri { get; private set; }
        public Uri EntryUri { get; private set; }
    }

    public class SvnChangeItem
    {
        internal SvnChangeItem(string path, string copyFromPath) { Path = path; CopyFromPath = copyFromPath; }
        public string Path { get; private set; }
        public string CopyFromPath { get; private set; }
    }

    public class SvnLogEventArgs : EventArgs
    {
        internal SvnLogEventArgs(long revision, DateTime time, string author, string message, List<SvnChangeItem> changedPaths)
        {
            Revision = revision; Time = time; Author = author; LogMessage = message; ChangedPaths = changedPaths;
        }
        public long Revision { get; private set; }
        public DateTime Time { get; private set; }
        public string Author { get; private set; }
        public string LogMessage { get; private set; }
        public IList<SvnChangeItem> ChangedPaths { get; private set; }
    }
}
