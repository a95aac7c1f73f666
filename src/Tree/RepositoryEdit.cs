/*
 * Tracks one editing session over a repository tree node by laying out a numbered scratch root
 * that holds Work, CheckOut and Merge directories, and by recording a state string for each Work
 * path in a table. Edits arrive two ways: through the public copy, delete, create and rename
 * methods, or through FileSystemWatcher handlers on the Work directory. Both feed the same table
 * rules, and ReNameRepository holds all rename bookkeeping. Commit replays the table onto the
 * CheckOut working copy with SharpSvn in a fixed order and hands the touched paths to a commit
 * dialog. The Work directory must exist before the watcher is created, and the table and checkout
 * list are taken over from the checkout dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using SharpSvn;

namespace iDAM.Tree
{
    /// <summary>
    /// Rules shared by every method: table keys are full Work paths, and directories are keyed with
    /// a trailing separator. A path in the checkout list returns to "CheckOut" when re-added, and
    /// anything else becomes "Add". Deleting an "Add" entry drops it, while other entries become
    /// "Delete". Rename states are a 17-character prefix followed by the original Work path, e.g.
    /// "ReNameFileNew___:" + "X\1\Work\a.cpp". The checkout list is searched with BinarySearch, so
    /// it must be sorted under the default string comparer.
    /// </summary>
    class RepositoryEdit
    {
        // CheckOut path full path
        string m_CheckOutPath;
        // Work path full path
        string m_WorkPath;
        // Work/.../Merge directory full path
        string m_MergePath;
        // CheckOut and Work parent directory path, Include edit number
        string m_PathRoot;
        // Repository URI
        string m_Url;
        // Repository commit mesasge
        string m_CommitMessage;

        // Repository tree node
        TreeNode m_Node;

        // Edit number counter
        long m_EditNumber;
        // Repository revision
        long m_Revision;

        // CheckOut file list
        // File explorer obj Added in this edit number
        List<string>  m_CheckOutPathList;      
        
        // Merge file list 
        // window merge or server/local file conflict merge =>=>=>=> Work directory file
        List<string>  m_MergePathList;          

        // Used to file system monitoring extensions list
        List<string>  m_FileWatcherExtensionList; 

        // Work directory file system monitoring
        // CheckOut path edit Work path edit
        FileSystemWatcher m_Watcher;                   
      
        // Work path file -> File state string     
        // File State: "CheckOut", "Add", "Delete", "Update", "ReNameOld", "Delete", "ReNameDirRootNew:????", "ReNameDirFileNew:????", "ReNameFileNew___:"   
        Dictionary<string, string> m_TreeTable;	 

        /// <summary>
        /// Starts with empty lists and table, no watcher, Revision -1 and EditNumber 1; the watcher
        /// is only built later by StartRepositoryEdit.
        /// </summary>
        public RepositoryEdit()
        {
            m_WorkPath = "";
            m_CheckOutPath = "";
            m_Url = "";
            m_CommitMessage = "";
            m_Node = new TreeNode();
            m_Revision = -1;
            m_EditNumber = 1;
            m_Watcher = null;

            m_CheckOutPathList = new List<string>();
            m_MergePathList = new List<string>();
            m_FileWatcherExtensionList = new List<string>();
            m_TreeTable = new Dictionary<string, string>();

            // Only files with these extensions are tracked by the created, deleted and renamed
            // handlers; other files in Work are ignored by the watcher.
            m_FileWatcherExtensionList.Add(".cpp");
            m_FileWatcherExtensionList.Add(".h");
            m_FileWatcherExtensionList.Add(".c");
            m_FileWatcherExtensionList.Add(".cs");
            m_FileWatcherExtensionList.Add(".resx");
            // Sorted because every handler looks extensions up with BinarySearch, which only
            // answers correctly on a sorted list; an extension appended later would need another
            // sort.
            m_FileWatcherExtensionList.Sort();
        }

        // Get and Set method functionality
        public string WorkPath
        {
            // Assigned by CreateCheckOutPath with a trailing separator; the path conversion
            // methods strip exactly this many characters from Work paths.
            get
            {
                return m_WorkPath;
            }
            set
            {
                m_WorkPath = value;
            }
        }

        public string CheckOutPath
        {
            get
            {
                return m_CheckOutPath;
            }
            set
            {
                m_CheckOutPath = value;
            }
        }

        public string MergePath
        {
            get
            {
                return m_MergePath;
            }
            set
            {
                m_MergePath = value;
            }
        }

        /// <summary>
        /// Holds the numbered scratch root with a trailing separator; EndRepositoryEdit deletes
        /// this directory as a whole.
        /// </summary>
        public string PathRoot
        {
            get
            {
                return m_PathRoot;
            }
            set
            {
                m_PathRoot = value;
            }
        }

        public string Url
        {
            get
            {
                return m_Url;
            }
            set
            {
                m_Url = value;
            }
        }

        public string CommitMessage
        {
            get
            {
                return m_CommitMessage;
            }

            set
            {
                m_CommitMessage = value;
            }
        }

        public TreeNode Node
        {
            get
            {
                return m_Node;
            }
            set
            {
                m_Node = value;
            }
        }

        /// <summary>
        /// Returns the live dictionary, so changes made through it skip the watcher and rename
        /// rules; CheckOut replaces the whole object.
        /// </summary>
        public Dictionary<string, string> TreeTable
        {
            get
            {
                return m_TreeTable;
            }
            set
            {
                m_TreeTable = value;
            }
        }

        /// <summary>
        /// Passed unchanged to the checkout dialog.
        /// </summary>
        public long Revision
        {
            get
            {
                return m_Revision;
            }
            set
            {
                m_Revision = value;
            }
        }

        /// <summary>
        /// Read by CreateCheckOutPath as the name of the scratch subdirectory, e.g. 2 gives
        /// "...\2\".
        /// </summary>
        public long EditNumber
        {
            get
            {
                return m_EditNumber;
            }
            set
            {
                m_EditNumber = value;
            }
        }

        // Initialize
        // Check repository edit
        public bool Initialize()
        {
            // Accepts only a repository root node that is not already in an edit mode, and copies
            // its Url for the later checkout; each failed check returns false with nothing
            // changed.
            if (Node == null)
                return false;

            TreeNodeInfo Info = (TreeNodeInfo)Node.Tag;

            if (Info.NodeType != NodeType.Repository)
                return false;

            if (Info.RepositoryMode != RepositoryMode.None)
                return false;

            if (Info.RepositoryType != RepositoryType.Root)
                return false;

            Url = Info.Url;

            return true;
        }

        // Start repositostry edit
        public void StartRepositoryEdit()
        {
            // Switches the node icon to the edit image, then marks its info as EditRoot with the
            // session's WorkPath and writes the info back to the tag.
            Node.SelectedImageKey = "Repository_Edit";
            Node.ImageKey = "Repository_Edit";

            TreeNodeInfo Info = (TreeNodeInfo)Node.Tag;
            Info.RepositoryMode = RepositoryMode.EditRoot;
            Info.WorkPath = WorkPath;
            Node.Tag = Info;

            // Removes the Merge directory made by CreateCheckOutPath; Directory.Delete without the
            // recursive flag throws on a non-empty directory, and any failure is ignored so the
            // edit still starts.
            try
            {
                // Delete Merge directory
                // Already created directory
                HelpLib.DeleteDirectory(MergePath);
                Directory.Delete(MergePath);
            }
            catch
            {

            }

            // Needs WorkPath to name an existing directory, since assigning a missing directory to
            // FileSystemWatcher.Path throws, and that exception is not caught here.
            CreateFileWatcher();
        }

        // End repositostry edit
        public void EndRepositoryEdit()
        {
            // Restores the root icon and drops the node's children, then resets the info to no
            // edit mode with an empty WorkPath.
            Node.SelectedImageKey = "RepositoryRoot";
            Node.ImageKey = "RepositoryRoot";
            Node.Nodes.Clear();

            TreeNodeInfo Info = (TreeNodeInfo)Node.Tag;
            Info.RepositoryMode = RepositoryMode.None;
            Info.WorkPath = "";
            Node.Tag = Info;

            // The watcher is disposed before the scratch root is deleted, so its handle on Work is
            // released and the deletion produces no table updates.
            DestroyFileWatcher();

            // Deletion failures are swallowed; the session counts as ended either way.
            try
            {
                // Delete Checkout, Work, Merge path(Include edit number) 
                HelpLib.DeleteDirectory(PathRoot);
                Directory.Delete(PathRoot);
            }
            catch
            {

            }
        }
        // Create CheckOut, Work, Merge path
        // Work directory auto create "User temp directory\Include edit number\Work"
        // CheckOut directory auto create "User temp directory\Include edit number\CheckOut"
        // Merge directory auto creat "User temp directory\Include edit number\Merge"
        public bool CreateCheckOutPath(string WorkPath)
        {
            try
            {
                TreeNodeInfo reposInfo = (TreeNodeInfo)Node.Tag;

                string TopWorkPath;
                // An existing argument directory gets the edit number appended, e.g. "D:\edit"
                // with EditNumber 2 gives "D:\edit\2\". Otherwise the root is the user temp path
                // plus "iDAM\2\". The parameter shadows the WorkPath property, which is only
                // assigned further down.
                if (Directory.Exists(WorkPath))
                {
                    TopWorkPath = WorkPath;
                    if (TopWorkPath[TopWorkPath.Length - 1] != Path.DirectorySeparatorChar)
                        TopWorkPath += Path.DirectorySeparatorChar;
                    TopWorkPath += this.EditNumber;
                    TopWorkPath += Path.DirectorySeparatorChar;
                }
                else
                {
                    TopWorkPath = Path.GetTempPath();
                    TopWorkPath += "iDAM";
                    TopWorkPath += Path.DirectorySeparatorChar;
                    TopWorkPath += this.EditNumber;
                    TopWorkPath += Path.DirectorySeparatorChar;
                }

                // A fresh root is created. An existing one is handed to HelpLib.DeleteDirectory
                // instead, and a false result aborts; the existence check after that catches a
                // root that is missing either way.
                if (!Directory.Exists(TopWorkPath))
                {
                    Directory.CreateDirectory(TopWorkPath);
                }
                else
                {
                    if (!HelpLib.DeleteDirectory(TopWorkPath))
                        return false;
                }

                if (!Directory.Exists(TopWorkPath))
                    return false;

                // All three paths keep a trailing separator, which the conversion methods need
                // when they splice relative suffixes onto them.
                this.PathRoot = TopWorkPath;
                this.WorkPath = TopWorkPath + "Work" + Path.DirectorySeparatorChar;
                this.CheckOutPath = TopWorkPath + "CheckOut" + Path.DirectorySeparatorChar;
                this.MergePath = TopWorkPath + "Merge" + Path.DirectorySeparatorChar;

                Directory.CreateDirectory(this.WorkPath);
                Directory.CreateDirectory(this.CheckOutPath);
                Directory.CreateDirectory(this.MergePath);
            }
            catch
            {
                // Any exception reports false; properties assigned before the failure keep their
                // new values.
                return false;
            }

            return true;
        }

        // Delete Work/.../directory 
        // Work directory file or directory -> Remove from file list
        // CheckOut file -> Mark Delete state
        public bool DeleteDirectoryRepository(string path)
        {
            // The trailing separator makes the prefix match whole directory names: for "W\src" the
            // prefix "W\src\" matches keys "W\src\" and "W\src\a.cpp" but not "W\srcx.cpp".
            if (path[path.Length - 1] != Path.DirectorySeparatorChar)
                path += Path.DirectorySeparatorChar;

            // Matches are gathered first because changing a dictionary while enumerating its keys
            // throws.
            List<string> DelPathList = new List<string>();
            string tmpPath;

            foreach (string p in m_TreeTable.Keys)
            {
                if (p.Length >= path.Length)
                {
                    tmpPath = p.Substring(0, path.Length);
                    if (tmpPath.CompareTo(path) == 0)
                        DelPathList.Add(p);
                }
            }

            // Paths that came from the checkout stay as "Delete" so Commit can delete them in SVN;
            // everything else, added files included, simply leaves the table.
            foreach (string p in DelPathList)
            {
                if (m_CheckOutPathList.BinarySearch(p) >= 0) //In checkout file
                    m_TreeTable[p] = "Delete";
                else
                    m_TreeTable.Remove(p);
            }
            
            // The table is updated before the disk, so a failed disk delete still leaves the
            // entries marked; a directory already missing is not an error.
            try
            {                
                if (Directory.Exists(path))
                {                    
                    if (!HelpLib.DeleteDirectory(path))
                        return false;
                    Directory.Delete(path);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        // Mark Work/.../directory contents as deleted
        // Add state -> Remove from file list
        // Other state -> Mark Delete state
        public bool DeleteDirectoryRepository_Old(string path, bool bRoot)
        {
            try
            {
                string State;

                // Walks the disk rather than the table, so only files and subdirectories that
                // exist now and have a table entry are considered; nothing on disk is deleted.
                if (path[path.Length - 1] != Path.DirectorySeparatorChar)
                    path += Path.DirectorySeparatorChar;

                // File
                string searchpattern = "*.*";
                string[] fi = Directory.GetFiles(path, searchpattern);
                foreach (string fiName in fi)
                {
                    // Read-only files are skipped, and entries already "Delete" or "ReNameOld"
                    // stay as they are. An "Add" entry is dropped, and any other state becomes
                    // "Delete".
                    if (((File.GetAttributes(fiName) & FileAttributes.ReadOnly) != FileAttributes.ReadOnly) && m_TreeTable.ContainsKey(fiName))
                    {                       
                        State = m_TreeTable[fiName];
                        if (State.CompareTo("Delete") != 0 && State.CompareTo("ReNameOld") != 0)
                        {
                            if (State.CompareTo("Add") == 0)
                                m_TreeTable.Remove(fiName);
                            else
                                m_TreeTable[fiName] = "Delete";
                        }
                    }
                }

                // Directory
                string[] di = Directory.GetDirectories(path);
                foreach (string diName in di)
                {
                    // Skips .svn. A subdirectory is looked up with a trailing separator and, if
                    // tracked, recursed with bRoot false, because this loop marks that child
                    // itself after the recursion; untracked subdirectories are not entered.
                    if (Path.GetFileName(diName).CompareTo(".svn") != 0)
                    {                        
                        string dirPath = diName;
                        if (dirPath[dirPath.Length - 1] != Path.DirectorySeparatorChar)
                            dirPath += Path.DirectorySeparatorChar;

                        if (m_TreeTable.ContainsKey(dirPath))
                        {
                            State = m_TreeTable[dirPath];
                            if (State.CompareTo("Delete") != 0 && State.CompareTo("ReNameOld") != 0)
                            {
                                // A failed recursion aborts the whole call with false, and marks
                                // already made stay in place.
                                if (!DeleteDirectoryRepository_Old(dirPath, false))
                                    return false;
                                                                
                                if (State.CompareTo("Add") == 0)
                                    m_TreeTable.Remove(dirPath);
                                else
                                    m_TreeTable[dirPath] = "Delete";
                            }
                        }

                    }
                }

                // Root is directory delete
                if (bRoot && m_TreeTable.ContainsKey(path))
                {                   
                    // The starting directory is marked only when bRoot is true, so no directory is
                    // marked both by its parent's loop and by its own call.
                    State = m_TreeTable[path];
                    if (State.CompareTo("Delete") != 0 && State.CompareTo("ReNameOld") != 0)
                    {
                        if (State.CompareTo("Add") == 0)
                            m_TreeTable.Remove(path);
                        else
                            m_TreeTable[path] = "Delete";
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        // Copy directory into Work/.../directory
        // Directory and files -> Add state, CheckOut files keep CheckOut state
        // Include subdirectory files, .svn directories skipped
        public bool CopyDirectoryRepository(string sourceDirName, string destDirName)
        {
            try
            {
                // Creates the destination first, then registers it with a trailing separator. Only
                // an existing key in the checkout list returns to "CheckOut"; every other case
                // becomes "Add".
                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                }

                string tmpDestName;
                if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
                    tmpDestName = destDirName + Path.DirectorySeparatorChar;
                else
                    tmpDestName = destDirName;

                if (m_TreeTable.ContainsKey(tmpDestName))
                {
                    if (m_CheckOutPathList.BinarySearch(tmpDestName) >= 0)
                        m_TreeTable[tmpDestName] = "CheckOut";
                    else
                        m_TreeTable[tmpDestName] = "Add";
                }
                else
                {
                    m_TreeTable[tmpDestName] = "Add";
                }

                // File
                string[] file = Directory.GetFiles(sourceDirName);
                // Each file goes through CopyFileRepository, which applies the same state rule per
                // file and reports no failure.
                foreach (string name in file)
                {
                    string destName = tmpDestName + Path.GetFileName(name);
                    CopyFileRepository(name, destName);
                }

                // Subdirectory
                string[] subdir = Directory.GetDirectories(sourceDirName);
                // Subdirectories other than .svn are copied recursively; a recursive call's false
                // result is not checked, so this call can still return true.
                foreach (string name in subdir)
                {
                    string sname = Path.GetFileName(name);
                    if (sname.CompareTo(".svn") != 0)
                    {
                        string destName = tmpDestName + sname;
                        CopyDirectoryRepository(name, destName);
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        // Copy Work/.../file add file
        public void CopyFileRepository(string sourceName, string destName)
        {
            // Copying a path onto itself does nothing and changes no state.
            if (sourceName.CompareTo(destName) == 0)
                return;

            try
            {
                // Copies without overwrite, so an existing target sends control to the catch
                // below.
                File.Copy(sourceName, destName, false);                         
            }
            catch
            {
                // When the copy fails, for example because the target exists, the table entry
                // whose path matches the target case-insensitively is overwritten instead. No
                // state change is recorded on this path.
                string snameR = "";
                foreach (string name in m_TreeTable.Keys)
                {
                    if (StringComparer.CurrentCultureIgnoreCase.Compare(destName, name) == 0)
                    {
                        snameR = name;
                        break;
                    }
                }

                if (m_TreeTable.ContainsKey(snameR))
                {
                    try
                    {
                        File.Copy(sourceName, snameR, true);
                    }
                    catch
                    {
                        return;
                    }
                }

                return;
            }

            // Only a successful copy reaches the table: a key already present and listed as
            // checked out goes back to "CheckOut", and otherwise the target is "Add".
            if (m_TreeTable.ContainsKey(destName))
            {
                if (m_CheckOutPathList.BinarySearch(destName) >= 0)
                    m_TreeTable[destName] = "CheckOut";
                else
                    m_TreeTable[destName] = "Add";
            }
            else
            {
                m_TreeTable[destName] = "Add";
            }           
        }

        // Create Work/.../directory
        // Work directory create
        // Work/.../directory -> directory add state Add to file list
        public bool CreateDirectoryRepository(string NewDirectory)
        {
            // An existing key refuses the create. The key is stored exactly as passed, while other
            // methods look directories up with a trailing separator, so the two forms only match
            // when NewDirectory already ends in one.
            if (m_TreeTable.ContainsKey(NewDirectory))
                return false;

            // Disableing file watcher event
            FileWatcherOff();

            try
            {
                // Events are off while the directory is created and registered; the normal exit
                // and the catch both turn them back on.
                if (!Directory.Exists(NewDirectory))
                {
                    Directory.CreateDirectory(NewDirectory);
                }
                m_TreeTable[NewDirectory] = "Add";
            }
            catch
            {
                // Enableing file watcher event
                FileWatcherOn();
                return false;
            }

            // Enableing file watcher event
            FileWatcherOn();
            return true;
        }

        // Delete Work -> Remove file
        // CheckOutl -> Marking Delete state
        public void DeleteFileRepository(string fname)
        {          
            // Only the table changes and the file on disk is left alone; any non-"Add" state,
            // rename states included, becomes "Delete".
            if (m_TreeTable.ContainsKey(fname))
            {                
                string State = m_TreeTable[fname];
                if (State.CompareTo("Add") == 0)
                    m_TreeTable.Remove(fname);
                else
                    m_TreeTable[fname] = "Delete";                                              
            }
        }

        // Rename Work/.../file or directory
        // Add state -> Add state under the new name
        // other state -> Old name ReNameOld, new name rename state
        public bool ReNameRepository(string OldName, string NewName, bool CheckOldName)
        {
            // Only tracked names can be renamed. The old name's state drives both the collision
            // check and the bookkeeping below.
            if (!m_TreeTable.ContainsKey(OldName))
                return false;

            string State = m_TreeTable[OldName];
            string tmpState, tmpName;

            // NewName => Delete list in rename exeption
            if (m_TreeTable.ContainsKey(NewName))
            {
                // If the target is already a key and the old entry is itself a rename, the only
                // collision allowed is renaming back to the original name, and only when that
                // original came from the checkout. Example: checked-out a.cpp renamed to b.cpp
                // ("ReNameFileNew___:" + a.cpp) may be renamed back to a.cpp. Other states may
                // land on an existing key.
                if (State.Length > 17)
                {
                    tmpState = State.Substring(0, 17);
                    tmpName = State.Substring(17);
                    if (tmpState.CompareTo("ReNameDirRootNew:") == 0 || tmpState.CompareTo("ReNameDirFileNew:") == 0 || tmpState.CompareTo("ReNameFileNew___:") == 0)
                    {
                        if (tmpName.CompareTo(NewName) != 0)
                            return false;
                        else
                        {
                            if (m_CheckOutPathList.BinarySearch(NewName) < 0)
                                return false;
                        }
                    }
                }
            }

            // Old File exist => Move or Read Only or Hidden skip
            if (CheckOldName)
            {
                // With CheckOldName set, the old path must still exist and be neither read-only
                // nor hidden; the watcher passes false because the file has already moved by then.
                if(Directory.Exists(OldName) || File.Exists(OldName))
                {                
                    if ((File.GetAttributes(OldName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        return false;
                    if ((File.GetAttributes(OldName) & FileAttributes.Hidden) == FileAttributes.Hidden)
                        return false;                
                }
                else
                {
                    return false;
                }
            }

            // New Name => Overwrite file Read only or Hidden skip
            if (Directory.Exists(NewName) || File.Exists(NewName))
            {
                // An existing target must also be neither read-only nor hidden.
                if ((File.GetAttributes(NewName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    return false;
                if ((File.GetAttributes(NewName) & FileAttributes.Hidden) == FileAttributes.Hidden)
                    return false;                
            }

            // Disableing file watcher event
            FileWatcherOff();

            try
            {
                // This branch also runs when only NewName exists, which is the watcher case, and
                // then just updates the table. File.Move throws if NewName exists, which leads to
                // the catch.
                if (File.Exists(OldName) || File.Exists(NewName))
                {
                    if (File.Exists(OldName))
                        File.Move(OldName, NewName);

                    // An added file just moves its key and stays "Add"; no rename is recorded.
                    if (State.CompareTo("Add") == 0)
                    {
                        m_TreeTable.Remove(OldName);
                        m_TreeTable[NewName] = "Add";
                    }
                    else if (State.Length > 17)
                    {
                        tmpState = State.Substring(0, 17);
                        // A file that is already a rename keeps pointing at its first original.
                        // Example: checked-out a.cpp renamed to b.cpp, then b.cpp to c.cpp, leaves
                        // a.cpp as "ReNameOld" and c.cpp as "ReNameFileNew___:" + a.cpp, and b.cpp
                        // is removed. Renaming c.cpp back to a.cpp sets a.cpp to "CheckOut".
                        if (tmpState.CompareTo("ReNameFileNew___:") == 0)
                        {
                            tmpName = State.Substring(17);
                            if (tmpName.CompareTo(NewName) == 0 && m_CheckOutPathList.BinarySearch(NewName) >= 0)
                            {
                                m_TreeTable[NewName] = "CheckOut";
                            }
                            else
                            {
                                m_TreeTable[tmpName] = "ReNameOld";
                                m_TreeTable[NewName] = "ReNameFileNew___:" + tmpName;
                            }
                            m_TreeTable.Remove(OldName);
                        }
                        else if (tmpState.CompareTo("ReNameDirFileNew:") == 0)
                        {
                            // A file that moved with a renamed directory now counts as living at
                            // OldName. OldName becomes the rename source, and the entry from
                            // before the directory rename is removed.
                            m_TreeTable[OldName] = "ReNameOld";
                            m_TreeTable[NewName] = "ReNameFileNew___:" + OldName;
                            tmpName = State.Substring(17);
                            m_TreeTable.Remove(tmpName);
                        }
                        else
                        {
                            // Any other long state, such as a directory root rename, records
                            // OldName as the source of a plain file rename.
                            m_TreeTable[OldName] = "ReNameOld";
                            m_TreeTable[NewName] = "ReNameFileNew___:" + OldName;
                        }
                    }
                    else
                    {
                        // Short states such as "CheckOut" record OldName as "ReNameOld" and
                        // NewName as renamed from it.
                        m_TreeTable[OldName] = "ReNameOld";
                        m_TreeTable[NewName] = "ReNameFileNew___:" + OldName;
                    }                   
                }
                else if (Directory.Exists(OldName))
                {
                    // Directories are renamed by copy then delete. An existing target is passed to
                    // HelpLib.DeleteDirectory and removed, then the contents are copied and the
                    // old tree removed; each delete failure re-enables events and returns false.
                    if (Directory.Exists(NewName))
                    {
                        if (!HelpLib.DeleteDirectory(NewName))
                        {
                            FileWatcherOn();
                            return false;
                        }
                        Directory.Delete(NewName);
                    }

                    Directory.CreateDirectory(NewName);
                    HelpLib.CopyDirectory(OldName, NewName);
                    if (Directory.Exists(OldName))
                    {
                        if (!HelpLib.DeleteDirectory(OldName))
                        {
                            FileWatcherOn();
                            return false;
                        }
                        Directory.Delete(OldName);
                    }

                    List<string> SubDirList = new List<string>();
                    string tmpOldName, tmpNewName, tmpNewPre;

                    // Every key starting with OldName, the directory key included, is collected
                    // before the table changes, since the dictionary cannot change while being
                    // enumerated.
                    foreach (string name in m_TreeTable.Keys)
                    {
                        if (name.Length >= OldName.Length)
                        {
                            tmpOldName = name.Substring(0, OldName.Length);
                            if (tmpOldName.CompareTo(OldName) == 0)
                                SubDirList.Add(name);
                        }
                    }

                    // Each key is mapped by swapping its OldName prefix for NewName. Example: with
                    // OldName "W\d\" and NewName "W\e\", key "W\d\f.cpp" becomes "W\e\f.cpp" with
                    // prefix "ReNameDirFileNew:", while "W\d\" itself becomes "W\e\" with
                    // "ReNameDirRootNew:".
                    foreach (string tmpPath in SubDirList)
                    {
                        tmpOldName = tmpPath;
                        tmpNewName = NewName;
                        if (OldName.Length < tmpPath.Length)
                        {
                            tmpNewName += tmpPath.Substring(OldName.Length);
                            tmpNewPre = "ReNameDirFileNew:";
                        }
                        else
                        {
                            tmpNewPre = "ReNameDirRootNew:";
                        }

                        State = m_TreeTable[tmpOldName];
                        // An added or deleted entry keeps its state under the new name.
                        if (State.CompareTo("Add") == 0 || State.CompareTo("Delete") == 0)
                        {
                            m_TreeTable.Remove(tmpOldName);
                            m_TreeTable[tmpNewName] = State;
                        }
                        else if (State.Length > 17)
                        {
                            tmpState = State.Substring(0, 17);
                            // An entry already renamed keeps its first original. If that original
                            // lies inside OldName, it is shifted under NewName and the old
                            // original key is removed. Landing back on a checked-out original
                            // restores "CheckOut". Otherwise the result always uses the file
                            // rename prefix.
                            if (tmpState.CompareTo("ReNameFileNew___:") == 0 || tmpState.CompareTo("ReNameDirRootNew:") == 0)
                            {
                                tmpName = State.Substring(17);
                                if (tmpName.CompareTo(tmpNewName) == 0 && m_CheckOutPathList.BinarySearch(tmpNewName) >= 0)
                                {
                                    m_TreeTable[tmpNewName] = "CheckOut";
                                }
                                else
                                {
                                    string tmpStr;

                                    if (OldName.Length < tmpName.Length)
                                    {
                                        tmpStr = tmpName.Substring(0, OldName.Length);
                                        if (tmpStr.CompareTo(OldName) == 0)
                                        {
                                            tmpStr = NewName;
                                            if (OldName.Length < tmpName.Length)
                                                tmpStr += tmpName.Substring(OldName.Length);
                                            m_TreeTable.Remove(tmpName);
                                        }
                                        else
                                        {
                                            tmpStr = tmpName;
                                        }
                                    }
                                    else
                                    {
                                        tmpStr = tmpName;
                                    }

                                    m_TreeTable[tmpStr] = "ReNameOld";
                                    m_TreeTable[tmpNewName] = "ReNameFileNew___:" + tmpStr;
                                }
                                m_TreeTable.Remove(tmpOldName);
                            }
                            else if (tmpState.CompareTo("ReNameDirFileNew:") == 0)
                            {
                                // A file already moved by an earlier directory rename becomes a
                                // file rename from its current path, and its first original key is
                                // dropped, unless the new path is that original and it came from
                                // the checkout.
                                tmpName = State.Substring(17);
                                if (tmpName.CompareTo(tmpNewName) == 0 && m_CheckOutPathList.BinarySearch(tmpNewName) >= 0)
                                {
                                    m_TreeTable[tmpNewName] = "CheckOut";
                                    m_TreeTable.Remove(tmpOldName);
                                }
                                else
                                {
                                    m_TreeTable[tmpOldName] = "ReNameOld";
                                    m_TreeTable[tmpNewName] = "ReNameFileNew___:" + tmpOldName;
                                    m_TreeTable.Remove(tmpName);
                                }
                            }
                            else
                            {
                                m_TreeTable[tmpOldName] = "ReNameOld";
                                m_TreeTable[tmpNewName] = tmpNewPre + tmpOldName;
                            }
                        }
                        else if (State.CompareTo("ReNameOld") != 0)
                        {
                            // Remaining states record a rename from the old key with the prefix
                            // chosen above; entries already "ReNameOld" are left under their old
                            // key untouched.
                            m_TreeTable[tmpOldName] = "ReNameOld";
                            m_TreeTable[tmpNewName] = tmpNewPre + tmpOldName;
                        }                        
                    }
                }
            }
            catch
            {
                // Enableing file watcher event
                FileWatcherOn();
                // Any exception re-enables events and returns false; table and disk changes made
                // before the failure remain.
                return false;
            }

            // Enableing file watcher event
            FileWatcherOn();

            return true;
        }

        // Regist control sytem add commands
        // CheckOut path = > CheckOut state
        // Work file -> Marking Add file list as Add state
        public void AddPathListRepository(List<string> AddPathList)
        {
            // Applies the shared rule to each path: an existing key in the checkout list returns
            // to "CheckOut", and everything else becomes "Add". Nothing is checked on disk.
            foreach (string path in AddPathList)
            {
                if (m_TreeTable.ContainsKey(path))
                {
                    // Add file
                    if (m_CheckOutPathList.BinarySearch(path) >= 0)
                        m_TreeTable[path] = "CheckOut";
                    else
                        m_TreeTable[path] = "Add";
                }
                else
                {
                    m_TreeTable[path] = "Add";
                }                
            }
        }

        // Work/.../all file and sub directory add list
        public void GetWorkFileList(string path, List<string> PathList)
        {
            // Appends to the caller's list without clearing it. Directories are added with a
            // trailing separator after their own contents, and the starting path itself is never
            // added. Example: W\ holding a.cpp and sub\b.h yields W\a.cpp, W\sub\b.h, W\sub\.
            string searchpattern = "*.*";
            string[] fi = Directory.GetFiles(path, searchpattern);
            foreach (string fiName in fi)
            {
                PathList.Add(fiName);
            }

            string[] di = Directory.GetDirectories(path);
            foreach (string diName in di)
            {
                string subName = Path.GetFileName(diName);
                if (subName.CompareTo(".svn") != 0)
                {
                    string tmpPath = diName;
                    if (tmpPath[tmpPath.Length - 1] != Path.DirectorySeparatorChar)
                        tmpPath += Path.DirectorySeparatorChar;

                    GetWorkFileList(tmpPath, PathList);
                    PathList.Add(tmpPath);
                }
            }
        }

        // CheckOut -> Work path
        public string ChangeCheckOutPathToWorkPath(string CheckOutPath)
        {
            // Swaps prefixes by length only, so the argument must start with CheckOutPath.
            // Example: with CheckOutPath "X\1\CheckOut\" and WorkPath "X\1\Work\",
            // "X\1\CheckOut\src\a.cpp" becomes "X\1\Work\src\a.cpp".
            string WorkPath = this.WorkPath;
            WorkPath += CheckOutPath.Substring(this.CheckOutPath.Length);
            return WorkPath;
        }

        public void ChangeCheckOutPathToWorkPath(List<string> CheckOutPathList)
        {
            // Converts every entry and refills the same list object, so any other reference to
            // that list sees the new paths.
            List<string> tmpList = new List<string>();
            foreach (string path in CheckOutPathList)
            {
                string tmpPath = ChangeCheckOutPathToWorkPath(path);
                tmpList.Add(tmpPath);
            }

            CheckOutPathList.Clear();
            CheckOutPathList.AddRange(tmpList);
        }

        // Work -> CheckOut path      
        public string ChangeWorkPathToCheckOutPath(string WorkPath)
        {
            // The reverse length-based mapping. Commit uses it for every table key, so each key
            // must lie under WorkPath.
            string CheckOutPath = this.CheckOutPath;
            CheckOutPath += WorkPath.Substring(this.WorkPath.Length);
            return CheckOutPath;
        }

        // Merge -> Work path      
        public string ChangeMergePathToWorkPath(string MergePath)
        {
            // Same length-based swap, here from MergePath to WorkPath.
            string WorkPath = this.WorkPath;
            WorkPath += MergePath.Substring(this.MergePath.Length);
            return WorkPath;
        }

        public void ChangeMergePathToWorkPath(List<string> MergePathList)
        {
            // Refills the caller's list object in place, as the CheckOut overload does.
            List<string> tmpList = new List<string>();
            foreach(string path in MergePathList)
            {
                string tmpPath = ChangeMergePathToWorkPath(path);
                tmpList.Add(tmpPath);
            }

            MergePathList.Clear();
            MergePathList.AddRange(tmpList);
        }

        // Check out process start
        public bool CheckOut(IWin32Window owner)
        {
            try
            {
                // The dialog receives the scratch paths, URL and revision. On success, its
                // checkout list, merge list and table replace this object's by reference, and any
                // earlier table is discarded.
                frmRepositoryCheckOut CheckOutDlg = new frmRepositoryCheckOut();
                CheckOutDlg.CheckOutPath = CheckOutPath;
                CheckOutDlg.WorkPath = WorkPath;
                CheckOutDlg.MergePath = MergePath;
                CheckOutDlg.Url = Url;
                CheckOutDlg.Revision = Revision;
                CheckOutDlg.ShowDialog(owner);

                // A cancelled or failed dialog leaves the current lists and table untouched.
                if (!CheckOutDlg.Result)
                    return false;

                this.m_CheckOutPathList = CheckOutDlg.m_CheckOutPathList;
                this.m_MergePathList = CheckOutDlg.m_MergePathList;
                this.m_TreeTable = CheckOutDlg.m_TreeTable;
            }
            catch
            {
                return false;
            }
            return true;
        }

        // Client -> Commit to server
        // Commit order:
        //      1. Add directories, shortest path first
        //      2. Renamed directories, shortest path first
        //      3. Files: delete, add, update, rename
        //      4. Deleted directories, longest path first
        public bool Commit(IWin32Window owner)
        {
            try
            {
                // Commit state change
                FileWatcherOff();

                // Gathers every CheckOut path touched below; this list is all the commit dialog
                // receives.
                List<string> CommitPathList = new List<string>();

                using (SvnClient client = new SvnClient())
                {
                    List<string> FilePathList = new List<string>();
                    List<string> AddDirectoryPathList = new List<string>();
                    List<string> ReNameDirPathList = new List<string>();
                    List<string> DelDirectoryPathList = new List<string>();

                    string State, CPath, tmpState, tmpWPath, tmpCPath;

                    // Work directory -> Different state presort
                    foreach(string path in m_TreeTable.Keys)
                    {
                        // Only directories still present in Work go into the directory lists.
                        // Files and any path no longer on disk, deleted directories included, go
                        // to the file list, inserted at the front so it ends up in reverse
                        // enumeration order.
                        State = m_TreeTable[path];
                        if(Directory.Exists(path))
                        {
                            // Both added and checked-out directories go to the add list. A
                            // directory with "ReNameDirFileNew:" or another state falls into the
                            // file list, where step 3 takes no action for it.
                            if(State.CompareTo("Add") == 0 || State.CompareTo("CheckOut") == 0)
                                AddDirectoryPathList.Add(path);
                            else if(State.CompareTo("Delete") == 0)
                                DelDirectoryPathList.Add(path);
                            else if(State.Length > 17)
                            {
                                tmpState = State.Substring(0, 17);
                                if(tmpState.CompareTo("ReNameDirRootNew:") == 0)
                                    ReNameDirPathList.Add(path);
                                else
                                    FilePathList.Insert(0, path);                              
                            }
                            else
                            {
                                FilePathList.Insert(0, path);
                            }
                        }
                        else
                        {
                            FilePathList.Insert(0, path);                          
                        }
                    }
                  
                    // File path => Sort length order
                    HelpLib.SortStringListLengthSmall(AddDirectoryPathList);
                    // A path inside a directory is always longer than the directory's own path.
                    // Shortest-first therefore puts parents before children for adds and renames,
                    // and longest-first puts children first for deletes.
                    HelpLib.SortStringListLengthLarge(DelDirectoryPathList);
                    HelpLib.SortStringListLengthSmall(ReNameDirPathList);

                    // Directory add commit order 1 execute
                    foreach (string path in AddDirectoryPathList)
                    {
                        // Creates the mirror directory in CheckOut if it is missing. Only "Add"
                        // entries go to client.Add, which schedules the addition in the working
                        // copy.
                        State = m_TreeTable[path];
                        CPath = ChangeWorkPathToCheckOutPath(path);
                        if(!Directory.Exists(CPath))
                            Directory.CreateDirectory(CPath);

                        if(State.CompareTo("Add") == 0)
                            client.Add(CPath); // Add command
                        CommitPathList.Add(CPath);
                    }

                    // Directory rename commit order 2 execute
                    foreach (string path in ReNameDirPathList)
                    {
                        // The state suffix holds the original Work path. Example: key
                        // "X\1\Work\e\" with "ReNameDirRootNew:X\1\Work\d\" copies Work e over
                        // CheckOut d, then client.Move moves d to e, and both paths join the
                        // commit list.
                        State = m_TreeTable[path];
                        CPath = ChangeWorkPathToCheckOutPath(path);
                        tmpWPath = State.Substring(17);
                        tmpCPath = ChangeWorkPathToCheckOutPath(tmpWPath);

                        HelpLib.CopyDirectory(path, tmpCPath);
                        client.Move(tmpCPath, CPath);
         
                        CommitPathList.Add(tmpCPath);
                        CommitPathList.Add(CPath);
                    }

                    // Commit order 3 execute
                    foreach (string path in FilePathList)
                    {             
                        State = m_TreeTable[path];
                        CPath = ChangeWorkPathToCheckOutPath(path);

                        // A delete schedules removal of the CheckOut path. Added and checked-out
                        // files overwrite their CheckOut counterpart with the Work content, and
                        // only added ones go to client.Add; a file missing from Work is skipped.
                        if (State.CompareTo("Delete") == 0)
                        {                            
                            client.Delete(CPath);
                            CommitPathList.Add(CPath);
                        }
                        else if (State.CompareTo("Add") == 0 || State.CompareTo("CheckOut") == 0)
                        {
                            if (File.Exists(path))
                            {
                                File.Copy(path, CPath, true);
                                if(State.CompareTo("Add") == 0)
                                    client.Add(CPath);
                                CommitPathList.Add(CPath);
                            }
                        }
                        else if (State.Length > 17)
                        {
                            // A renamed file first refreshes the original in CheckOut with the
                            // Work content and clears any file at the new location, then moves the
                            // original with client.Move. "ReNameOld" and other states get no
                            // action here.
                            tmpState = State.Substring(0, 17);
                            if(tmpState.CompareTo("ReNameFileNew___:") == 0)
                            {
                                tmpWPath = State.Substring(17);
                                tmpCPath = ChangeWorkPathToCheckOutPath(tmpWPath);
                                File.Copy(path, tmpCPath, true);
                                if(File.Exists(CPath))
                                    File.Delete(CPath);
                                client.Move(tmpCPath, CPath);
                                CommitPathList.Add(tmpCPath);
                                CommitPathList.Add(CPath);
                            }
                        }
                    }

                    // Directory delete order 4 execute
                    foreach (string path in DelDirectoryPathList)
                    {
                        // Directories still present in Work but marked "Delete" are removed from
                        // the working copy last.
                        CPath = ChangeWorkPathToCheckOutPath(path);

                        client.Delete(CPath);
                        CommitPathList.Add(CPath);
                    }
                }

                // The SVN calls above only change the working copy. The dialog receives the
                // touched paths, the message and the CheckOut root, and its Result decides the
                // return value.
                frmRepositoryCommit CommitDlg = new frmRepositoryCommit();
                CommitDlg.CommitPathList = CommitPathList;
                CommitDlg.CommitMessage = this.CommitMessage;
                CommitDlg.CheckOutPath = this.CheckOutPath;
                CommitDlg.ShowDialog(owner);                            

                // Commit state change
                FileWatcherOn();

                // Events are back on before the result is checked, so a cancelled commit still
                // resumes watching; the working copy keeps the operations performed above either
                // way.
                if (!CommitDlg.Result)
                    return false;
            }
            catch
            {
                // Commit state change
                FileWatcherOn();

                // An exception in any step re-enables events and returns false without showing the
                // dialog; earlier working-copy operations are not undone.
                return false;
            }
            return true;
        }
             
        // Work directory file system monitoring On
        public void FileWatcherOn()
        {           
            // Does nothing when no watcher exists, so callers may toggle events before
            // StartRepositoryEdit or after EndRepositoryEdit.
            if (m_Watcher == null)
                return;

            m_Watcher.EnableRaisingEvents = true;
        }

        // Work directory file system monitoring off
        public void FileWatcherOff()
        {          
            // Pauses event raising without disposing the watcher, so FileWatcherOn can resume it.
            if (m_Watcher == null)
                return;

            m_Watcher.EnableRaisingEvents = false;
        }

        // Work directory file system monitoring create
        public void CreateFileWatcher()
        {
            // Already FileWatcher exist
            if (m_Watcher != null)
                return;

            // Watches every name under Work, subdirectories included; extension filtering is done
            // in the handlers rather than through Filter.
            m_Watcher = new FileSystemWatcher();
            m_Watcher.Path = WorkPath;
            m_Watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
            m_Watcher.Filter = "";
            m_Watcher.IncludeSubdirectories = true;
            // The handlers run on the tree's own thread, the one that also reads and writes the
            // table, instead of on pool threads.
            m_Watcher.SynchronizingObject = Node.TreeView;

            // Add event handlers.
            m_Watcher.Created += new FileSystemEventHandler(watcher_Created);
            // Only creation, deletion and rename are handled; each handler applies the same table
            // rules as the public methods.
            m_Watcher.Deleted += new FileSystemEventHandler(watcher_Deleted);
            m_Watcher.Renamed += new RenamedEventHandler(watcher_Renamed);

            // Events flow as soon as the handlers are attached.
            FileWatcherOn();
        }     

        // Work directory file system monitoring destroy
        // FileSystemWatcher -> Open handle release
        public void DestroyFileWatcher()
        {            
            if (m_Watcher == null)
                return;

            // Disposing releases the watcher's handle on Work, and clearing the field lets
            // CreateFileWatcher build a new one.
            FileWatcherOff();
            m_Watcher.EnableRaisingEvents = false;
            m_Watcher.Dispose();
            m_Watcher = null;
        }

        // File system monitoring created handler
        private void watcher_Created(object source, FileSystemEventArgs e)
        {
            // Only existing files count, so created directories are ignored. The file must have a
            // watched extension and be neither read-only nor hidden, and an exception while
            // checking, e.g. the file vanishing again, drops the event. A re-created checked-out
            // path returns to "CheckOut", and anything else becomes "Add".
            if (File.Exists(e.FullPath))
            {
                try
                {
                    string Extension = Path.GetExtension(e.FullPath);
                    if (Extension.Length == 0)
                        return;
                    if (m_FileWatcherExtensionList.BinarySearch(Extension) < 0)
                        return;
                    if ((File.GetAttributes(e.FullPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        return;    
                    if ((File.GetAttributes(e.FullPath) & FileAttributes.Hidden) == FileAttributes.Hidden)
                        return;    
                }
                catch
                {
                    return;
                }

                // Exist path
                if (m_TreeTable.ContainsKey(e.FullPath))
                {
                    // Add file
                    if (m_CheckOutPathList.BinarySearch(e.FullPath) >= 0)
                        m_TreeTable[e.FullPath] = "CheckOut";
                    else
                        m_TreeTable[e.FullPath] = "Add";
                }
                else
                {
                    m_TreeTable[e.FullPath] = "Add";
                }
            }
        }

        // File system monitoring deleted handler
        private void watcher_Deleted(object source, FileSystemEventArgs e)
        {
            // Any path containing ".svn" anywhere is ignored, as are paths with no table entry.
            if (e.FullPath.IndexOf(".svn") < 0)
            {
                // Exist Table
                if (m_TreeTable.ContainsKey(e.FullPath))
                {
                    // Paths without an extension, directories among them, return here, so only
                    // watched file types change state. An "Add" entry is dropped and any other
                    // becomes "Delete"; attributes cannot be checked because the file is gone.
                    string Extension = Path.GetExtension(e.FullPath);
                    if (Extension.Length == 0)
                        return;
                    if (m_FileWatcherExtensionList.BinarySearch(Extension) < 0)
                        return;

                    string State = m_TreeTable[e.FullPath];
                    if (State.CompareTo("Add") == 0)
                        m_TreeTable.Remove(e.FullPath);
                    else
                        m_TreeTable[e.FullPath] = "Delete";                    
                }
            }
        }

        // File system monitoring rename handler
        private void watcher_Renamed(object source, RenamedEventArgs e)
        {
            // Acts only when the new name is an existing file of a watched type that is neither
            // read-only nor hidden.
            if (File.Exists(e.FullPath))
            {
                try
                {
                    string Extension = Path.GetExtension(e.FullPath);
                    if (Extension.Length == 0)
                        return;
                    if (m_FileWatcherExtensionList.BinarySearch(Extension) < 0)
                        return;
                    if ((File.GetAttributes(e.FullPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        return;
                    if ((File.GetAttributes(e.FullPath) & FileAttributes.Hidden) == FileAttributes.Hidden)
                        return;    
                }
                catch
                {
                    return;
                }

                // CheckOldName is false because the old file no longer exists. ReNameRepository
                // then records the rename in the table without moving anything, and does nothing
                // if the old name was not tracked.
                ReNameRepository(e.OldFullPath, e.FullPath, false);
            }
        }
    }
}
