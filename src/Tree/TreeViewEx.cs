/*
 * Shows a tree of user folders, shortcuts and Subversion repository roots, and lets a root be
 * checked out into a working folder, edited and then committed or ended. Outside an edit, a root's
 * children come from the server: AddTreeRepositoryData lists them with SvnClient and gives them
 * RepositoryMode.None. While an edit is open, m_RepositoryEditList holds one RepositoryEdit for
 * that root, and the root's children are rebuilt from the working folder and the edit's TreeTable
 * by AddTreeRepositoryFormTable. Most edit commands find the RepositoryEdit for the selection
 * through GetSelectedRepositoryEdit, change the working copy, then rebuild the root's children,
 * saving and restoring expansion state and TopNode around the rebuild. Move and rename commands
 * change the tree first and then rename in the working copy, and UpdateRepository_MoveNode
 * recomputes Url and WorkPath down the moved branch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

using SharpSvn;

namespace iDAM.Tree
{
    /// <summary>
    /// リポジトリ内に登録されているファイルを表示
    /// </summary>
    class TreeViewEx :  TreeViewBase
    {
        /// <summary>
        /// リポジトリの編集
        /// </summary>
        List<RepositoryEdit> m_RepositoryEditList;

        /// <summary>
        /// 初期化
        /// </summary>
        public TreeViewEx()
        {
            // The list starts empty, so IsRepositoryEdit is false until
            // RepositoryEditRoot_SelectedNode_Start adds an entry.
            // RepositoryEditRoot_SelectedNode_End is the only place entries are removed.
            this.m_RepositoryEditList = new List<RepositoryEdit>();
        }

        /// <summary>
        /// リポジトリ編集中かを判定
        /// </summary>
        /// <returns></returns>
        public bool IsRepositoryEdit()
        {
            // True while any root is under edit, whichever node is selected.
            if (this.m_RepositoryEditList.Count != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// リポジトリの編集を開始
        /// </summary>
        /// <param name="bRevisionSelect"></param>
        /// <param name="WorkPath"></param>
        /// <returns></returns>
        public bool RepositoryEditRoot_SelectedNode_Start(bool bRevisionSelect, string WorkPath)
        {
            // Without a selection there is no root to edit, so the result is false and nothing is
            // created.
            if (this.SelectedNode == null)
            {
                return false;
            }

            RepositoryEdit rEdit = new RepositoryEdit();

            rEdit.Node = this.SelectedNode;
            // If Initialize fails, no dialog is shown and the list is unchanged.
            if (rEdit.Initialize() == false)
            {
                return false;
            }

            // When the caller asks for a revision, the log is loaded before the dialog opens. An
            // empty log and a cancelled dialog both return true without starting an edit, so the
            // result alone does not tell a cancel apart from a started edit.
            if (bRevisionSelect == true)
            {
                frmRepositoryEditSetting frm = new frmRepositoryEditSetting();
                frm.Url = rEdit.Url;
                if (frm.SetRepositoryLog() == false)
                {
                    MsgBox.Show(this, "過去のデータがありません", "データ取得", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return true;
                }

                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    rEdit.Revision = frm.CheckOutRevision;
                }
                else
                {
                    return true;
                }
            }

            // Each new edit is numbered one above the highest number in use. With edits 1 and 3
            // open, the loop goes 1 → 2 (from 1) → 4 (from 3), and the order of the list does not
            // change the result. With an empty list the number stays 1.
            rEdit.EditNumber = 1;
            foreach (RepositoryEdit ed in this.m_RepositoryEditList)
            {
                if (ed.EditNumber >= rEdit.EditNumber)
                {
                    rEdit.EditNumber = ed.EditNumber + 1;
                }
            }

            // The checkout folder is derived under WorkPath. On failure the user is told and false
            // is returned before any checkout.
            if (rEdit.CreateCheckOutPath(WorkPath) == false)
            {
                MsgBox.Show(this, "作業フォルダが他のソフトで使用されています", "データ取得", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                //ボタンはチェック中を含んだり含まなかったりするのでデータ更新はしない
                return false;
            }
            // A failed checkout returns false with no message here, and the edit is not added to
            // the list.
            if (rEdit.CheckOut(this) == false)
            {
                return false;
            }
            
            /* 画面の表示を保管し、再表示にしたあと、最上位のノードを探索して
             * 画面の表示を表示させる
             */
            // TopNode is saved here and restored at the end, so the visible scroll position
            // survives the rebuild below.
            TreeNode topNode = TopNode;

            // Expansion state has to be read before the children are cleared, because clearing
            // removes the nodes it is read from. SetRepositoryExpand then reapplies it to the
            // rebuilt nodes by key.
            Dictionary<string, string> expand = new Dictionary<string, string>();
            GetRepositoryExpand(rEdit.Node, expand);
            // StartRepositoryEdit runs before the rebuild, and the server-listed children are
            // swapped for the working-folder entries that TreeTable marks as present.
            rEdit.StartRepositoryEdit();
            rEdit.Node.Nodes.Clear();
            this.AddTreeRepositoryFormTable(rEdit.Node, rEdit.WorkPath, rEdit.TreeTable);
            rEdit.Node.Expand();
            SetRepositoryExpand(rEdit.Node, expand);
            // The edit is registered only after the checkout and rebuild, so every early return
            // leaves m_RepositoryEditList as it was.
            this.m_RepositoryEditList.Add(rEdit);

            TopNode = topNode;
            return true;
        }

        /// <summary>
        /// 選択中のノードのリポジトリ編集を取得
        /// </summary>
        /// <returns></returns>
        public RepositoryEdit GetSelectedRepositoryEdit()
        {
            // Returns the open edit that owns the selected node, or null when the selection is not
            // inside an edited root.
            if (this.SelectedNode == null)
            {
                return null;
            }

            /* 修正中のルートのノードを取得
             */
            TreeNode selectNode = this.SelectedNode;
            TreeNodeInfo nodeInfo;
            // Walks up from the selection until a node in EditRoot mode is found or the top is
            // passed. When the top is passed, nodeInfo holds the topmost ancestor's info, and the
            // check after the loop rejects it unless that node is an EditRoot. Every node's Tag
            // must be a TreeNodeInfo for the casts to succeed.
            while (true)
            {
                nodeInfo = (TreeNodeInfo)selectNode.Tag;
                if (nodeInfo.RepositoryMode == RepositoryMode.EditRoot)
                {
                    break;
                }
                selectNode = selectNode.Parent;
                if (selectNode == null)
                {
                    break;
                }
            }

            if (nodeInfo.RepositoryMode != RepositoryMode.EditRoot)
            {
                return null;
            }

            /* リストから編集データを取得
             */
            RepositoryEdit setRepositoryEdit = null;

            // Edits are matched by the root's Name and Url values, not by node reference. The
            // first entry that matches both is returned, and null is returned when none does.
            foreach (RepositoryEdit rEdit in this.m_RepositoryEditList)
            {
                TreeNodeInfo editNodeInfo = (TreeNodeInfo)rEdit.Node.Tag;

                if ((nodeInfo.Name.CompareTo(editNodeInfo.Name) == 0) &&
                    (nodeInfo.Url.CompareTo(editNodeInfo.Url) == 0))
                {
                    setRepositoryEdit = rEdit;
                    break;
                }
            }

            return setRepositoryEdit;
        }

        /// <summary>
        /// リポジトリの編集を終了
        /// </summary>
        /// <param name="bCommit"></param>
        /// <returns></returns>
        public bool RepositoryEditRoot_SelectedNode_End(bool bCommit)
        {
            // The selection may be any node under the edited root, because the lookup walks up to
            // the EditRoot.
            RepositoryEdit rEdit = GetSelectedRepositoryEdit();
            if (rEdit == null)
            {
                return false;
            }

            // With bCommit, a commit message is asked for first. Cancelling returns true and
            // leaves the edit open.
            if (bCommit == true)
            {
                frmRepositoryCommitMessage frm = new frmRepositoryCommitMessage();
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    rEdit.CommitMessage = frm.CommitMessage;
                }
                else
                {
                    return true;
                }

                // A failed commit returns false and leaves the edit in the list, with the
                // working-folder view unchanged.
                if (rEdit.Commit(this) == false)
                {
                    return false;
                }
            }

            /* 画面の表示を保管し、再表示にしたあと、最上位のノードを探索して
             * 画面の表示を表示させる
             */
            TreeNode topNode = TopNode;

            // Expansion is captured before EndRepositoryEdit. The root's children are then listed
            // again from the server at rEdit.Url, so after the edit the tree again shows
            // repository content rather than the working folder.
            Dictionary<string, string> expand = new Dictionary<string, string>();
            GetRepositoryExpand(rEdit.Node, expand);
            rEdit.EndRepositoryEdit();
            this.AddTreeRepositoryData(rEdit.Node, rEdit.Url);
            // The edit leaves the list here whether or not a commit was made.
            this.m_RepositoryEditList.Remove(rEdit);
            SetRepositoryExpand(rEdit.Node, expand);

            TopNode = topNode;
            return true;
        }
        /// <summary>
        /// 選択中のノードを削除
        /// </summary>
        public void SelectedNode_Delete(bool bDeleteMessageFlg)
        {
            // Routes a delete by node kind. Repository nodes go to the working-copy delete or the
            // tree delete, or are refused, and user folders are deleted only when empty.
            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return;
            }

            if (nodeInfo.NodeType == NodeType.Repository)
            {
                // The EditRoot test comes before the Root test, so a root under edit is refused
                // before it can reach the plain-root branch.
                if (nodeInfo.RepositoryMode == RepositoryMode.EditRoot)
                {
                    MsgBox.Show(this, "修正中のため削除ができません", "削除", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Items inside an edited root are deleted from the working copy through
                // Repository_SelectedNode_Delete.
                if (nodeInfo.RepositoryMode == RepositoryMode.Edit)
                {
                    /* リポジトリに登録されたノードを削除
                     */
                    this.Repository_SelectedNode_Delete(bDeleteMessageFlg);
                    return;
                }
                // A root that is not under edit is removed as a tree entry through
                // Edit_SelectedNode_Delete.
                if (nodeInfo.RepositoryType == RepositoryType.Root)
                {
                    /* データ置き場を削除
                     */
                    this.Edit_SelectedNode_Delete(bDeleteMessageFlg);
                    return;
                }

                // Remaining repository nodes are items listed from the server outside an edit,
                // which cannot be deleted.
                MsgBox.Show(this, "修正中でないため削除ができません", "削除", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (nodeInfo.NodeType == NodeType.Directory)
            {
                // A user folder that still has children is refused.
                if (this.SelectedNode.Nodes.Count != 0)
                {
                    MsgBox.Show(this, "フォルダ内にデータがあるため削除ができません", "削除", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                this.Edit_SelectedNode_Delete(bDeleteMessageFlg);
                return;
            }
            // Any other node type, such as a shortcut, goes straight to the tree delete.
            this.Edit_SelectedNode_Delete(bDeleteMessageFlg);
        }

        /// <summary>
        /// 選択中のノードを削除
        /// </summary>
        public void Repository_SelectedNode_Delete(bool bDeleteMessageFlg)
        {
            // Acts only on a non-root repository item in Edit mode that belongs to an open edit.
            // Every other case returns silently.
            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return;
            }
            if (nodeInfo.NodeType != NodeType.Repository)
            {
                return;
            }
            if (nodeInfo.RepositoryType == RepositoryType.Root)
            {
                return;
            }
            if (nodeInfo.RepositoryMode != RepositoryMode.Edit)
            {
                return;
            }

            RepositoryEdit rEdit = GetSelectedRepositoryEdit();
            if (rEdit == null)
            {
                return;
            }

            // The Yes/No prompt appears only when bDeleteMessageFlg is true. Any answer but Yes
            // leaves everything unchanged.
            if (bDeleteMessageFlg == true)
            {
                string message = nodeInfo.Name;
                message += " を削除しますか？";
                if (MsgBox.Show(this, message, "削除", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
            }

            try
            {
                // FileWatcherOff and FileWatcherOn bracket each repository call that changes the
                // working folder.
                if (nodeInfo.RepositoryType == RepositoryType.Directory)
                {
                    rEdit.FileWatcherOff();
                    rEdit.DeleteDirectoryRepository(nodeInfo.WorkPath);
                    rEdit.FileWatcherOn();
                }
                else
                {
                    // The read-only bit is cleared with XOR only when it is set, so this step
                    // never turns the bit on.
                    if ((File.GetAttributes(nodeInfo.WorkPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(nodeInfo.WorkPath, File.GetAttributes(nodeInfo.WorkPath) ^ FileAttributes.ReadOnly);
                    }

                    rEdit.FileWatcherOff();
                    rEdit.DeleteFileRepository(nodeInfo.WorkPath);
                    rEdit.FileWatcherOn();
                    // File.Delete does not throw when the file is already gone, so this succeeds
                    // whether or not the repository call removed it.
                    File.Delete(nodeInfo.WorkPath);
                }
            }
            catch
            {
            }
            // The tree node is removed even when a step in the try block threw, because the catch
            // swallows every exception.
            this.DeleteSelectedNode();
        }

        /// <summary>
        /// 選択中のノードにファイルを追加
        /// </summary>
        public void Repository_SelectedNode_AddFile()
        {
            // Same selection rules as the overload. A root must be in EditRoot mode, and any other
            // repository node must be in Edit mode.
            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return;
            }
            if (nodeInfo.NodeType != NodeType.Repository)
            {
                return;
            }
            if (nodeInfo.RepositoryType == RepositoryType.Root)
            {
                if (nodeInfo.RepositoryMode != RepositoryMode.EditRoot)
                {
                    return;
                }
            }
            else if (nodeInfo.RepositoryMode != RepositoryMode.Edit)
            {
                return;
            }

            // The dialog allows one existing file only, with all file types shown.
            OpenFileDialog cofd = new OpenFileDialog();

            cofd.Title = "追加するファイルを選択してください";
            cofd.FileName = "";
            cofd.Filter = "すべてのファイル|*.*";
            cofd.FilterIndex = 0;
            cofd.RestoreDirectory = true;
            cofd.CheckFileExists = true;
            cofd.CheckPathExists = true;
            cofd.DereferenceLinks = true;
            cofd.AddExtension = true;
            cofd.Multiselect = false;

            if (cofd.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The overload checks the selection again and does the copy and rebuild.
            Repository_SelectedNode_AddFile(cofd.FileName);
        }
        /// <summary>
        /// 選択中のノードにファイルを追加
        /// </summary>
        public void Repository_SelectedNode_AddFile(string fname)
        {
            // Copies an outside file into the working folder at a place derived from the
            // selection, then rebuilds the edited root and selects the new file.
            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return;
            }
            if (nodeInfo.NodeType != NodeType.Repository)
            {
                return;
            }
            if (nodeInfo.RepositoryType == RepositoryType.Root)
            {
                if (nodeInfo.RepositoryMode != RepositoryMode.EditRoot)
                {
                    return;
                }
            }
            else if (nodeInfo.RepositoryMode != RepositoryMode.Edit)
            {
                return;
            }

            RepositoryEdit rEdit = GetSelectedRepositoryEdit();
            if (rEdit == null)
            {
                return;
            }

            string copyFileName = fname;
            string workFileName;

            // The destination depends on the selection. A root uses its working folder, a
            // directory uses its own path, and a file uses its containing folder, so the new file
            // lands beside it. For example, selecting work\a\b.txt and adding c.doc gives
            // work\a\c.doc.
            if (nodeInfo.RepositoryType == RepositoryType.Root)
            {
                workFileName = rEdit.WorkPath;
                // The separator is added only when missing, so a WorkPath that already ends in one
                // does not get a doubled separator.
                if (workFileName[workFileName.Length - 1] != Path.DirectorySeparatorChar)
                {
                    workFileName += Path.DirectorySeparatorChar;
                }
                workFileName += Path.GetFileName(copyFileName);
            }
            else if (nodeInfo.RepositoryType == RepositoryType.Directory)
            {
                workFileName = nodeInfo.WorkPath;
                workFileName += Path.DirectorySeparatorChar;
                workFileName += Path.GetFileName(copyFileName);
            }
            else
            {
                workFileName = Path.GetDirectoryName(nodeInfo.WorkPath);
                workFileName += Path.DirectorySeparatorChar;
                workFileName += Path.GetFileName(copyFileName);
            }

            rEdit.FileWatcherOff();
            rEdit.CopyFileRepository(copyFileName, workFileName);
            rEdit.FileWatcherOn();
            // The UI thread pauses for one second before the working folder is read again.
            System.Threading.Thread.Sleep(1000);


            /* 画面の表示を保管し、再表示にしたあと、最上位のノードを探索して
             * 画面の表示を表示させる
             */
            TreeNode topNode = TopNode;

            // Expansion is saved, the root's children are rebuilt from TreeTable, and expansion is
            // reapplied. The ancestors of workFileName are then expanded and selected, so the path
            // must match the rebuilt nodes' WorkPath form.
            Dictionary<string, string> expand = new Dictionary<string, string>();
            GetRepositoryExpand(rEdit.Node, expand);
            rEdit.Node.Nodes.Clear();
            this.AddTreeRepositoryFormTable(rEdit.Node, rEdit.WorkPath, rEdit.TreeTable);
            SetRepositoryExpand(rEdit.Node, expand);
            this.SetRepositoryParentExpand_WorkPath(rEdit.Node, workFileName);
            this.SetRepositoryParentSelect_WorkPath(rEdit.Node, workFileName);

            TopNode = topNode;
        }

        /// <summary>
        /// 選択中のノードにフォルダを追加
        /// </summary>
        public void Repository_SelectedNode_AddDirectory()
        {
            // Same selection rules as the file-adding commands.
            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return;
            }
            if (nodeInfo.NodeType != NodeType.Repository)
            {
                return;
            }

            if (nodeInfo.RepositoryType == RepositoryType.Root)
            {
                if (nodeInfo.RepositoryMode != RepositoryMode.EditRoot)
                {
                    return;
                }
            }
            else if (nodeInfo.RepositoryMode != RepositoryMode.Edit)
            {
                return;
            }

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "追加するフォルダを選択してください";
            fbd.ShowNewFolderButton = false;
            // This dialog is shown without an owner window, unlike the other dialogs here.
            if (fbd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The overload checks the selection again and does the copy and rebuild.
            Repository_SelectedNode_AddDirectory(fbd.SelectedPath);
        }

        /// <summary>
        /// 選択中のノードにフォルダを追加
        /// </summary>
        public void Repository_SelectedNode_AddDirectory(string directory)
        {
            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return;
            }
            if (nodeInfo.NodeType != NodeType.Repository)
            {
                return;
            }

            if (nodeInfo.RepositoryType == RepositoryType.Root)
            {
                if (nodeInfo.RepositoryMode != RepositoryMode.EditRoot)
                {
                    return;
                }
            }
            else if (nodeInfo.RepositoryMode != RepositoryMode.Edit)
            {
                return;
            }

            RepositoryEdit rEdit = GetSelectedRepositoryEdit();
            if (rEdit == null)
            {
                return;
            }

            string copyDirectoryName = directory;
            string workDirectoryName;

            // The destination folder is derived as in the file overload. A selected file puts the
            // new folder beside it, for example work\a\x.txt plus src gives work\a\src.
            if (nodeInfo.RepositoryType == RepositoryType.Root)
            {
                workDirectoryName = rEdit.WorkPath;
                if (workDirectoryName[workDirectoryName.Length - 1] != Path.DirectorySeparatorChar)
                {
                    workDirectoryName += Path.DirectorySeparatorChar;
                }
                workDirectoryName += Path.GetFileName(copyDirectoryName);
            }
            else if (nodeInfo.RepositoryType == RepositoryType.Directory)
            {
                workDirectoryName = nodeInfo.WorkPath;
                workDirectoryName += Path.DirectorySeparatorChar;
                workDirectoryName += Path.GetFileName(copyDirectoryName);
            }
            else
            {
                workDirectoryName = Path.GetDirectoryName(nodeInfo.WorkPath);
                workDirectoryName += Path.DirectorySeparatorChar;
                workDirectoryName += Path.GetFileName(copyDirectoryName);
            }

            rEdit.FileWatcherOff();
            // CopyDirectoryRepository receives the source folder and the full destination folder
            // path.
            rEdit.CopyDirectoryRepository(copyDirectoryName, workDirectoryName);
            rEdit.FileWatcherOn();

            System.Threading.Thread.Sleep(1000);


            /* 画面の表示を保管し、再表示にしたあと、最上位のノードを探索して
             * 画面の表示を表示させる
             */
            TreeNode topNode = TopNode;

            Dictionary<string, string> expand = new Dictionary<string, string>();
            GetRepositoryExpand(rEdit.Node, expand);
            rEdit.Node.Nodes.Clear();
            this.AddTreeRepositoryFormTable(rEdit.Node, rEdit.WorkPath, rEdit.TreeTable);
            SetRepositoryExpand(rEdit.Node, expand);
            // The trailing separator is added before the path is used to expand and select, which
            // is the form directory keys take in the table lookups of AddTreeRepositoryFormTable.
            if (workDirectoryName[workDirectoryName.Length - 1] != Path.DirectorySeparatorChar)
            {
                workDirectoryName += Path.DirectorySeparatorChar;
            }
            this.SetRepositoryParentExpand_WorkPath(rEdit.Node, workDirectoryName);
            this.SetRepositoryParentSelect_WorkPath(rEdit.Node, workDirectoryName);

            TopNode = topNode;
        }

        /// <summary>
        /// 選択中のノードにフォルダ作成
        /// </summary>
        public bool Repository_SelectedNode_CreateDirectory()
        {
            // Returns false when the selection is not valid for editing or creation fails. Returns
            // true when the dialog is cancelled or the folder is created.
            // AddSelectedNode_Directory shows its "already exists" message for every false result.
            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return false;
            }
            if (nodeInfo.NodeType != NodeType.Repository)
            {
                return false;
            }
            if (nodeInfo.RepositoryType == RepositoryType.Root)
            {
                if (nodeInfo.RepositoryMode != RepositoryMode.EditRoot)
                {
                    return false;
                }
            }
            else
            {
                if (nodeInfo.RepositoryMode != RepositoryMode.Edit)
                {
                    return false;
                }
            }

            RepositoryEdit rEdit = GetSelectedRepositoryEdit();
            if (rEdit == null)
            {
                return false;
            }

            string NewDirectoryName;

            // The base is the root's working folder, a selected directory, or the folder
            // containing a selected file, and it always ends with a separator before the name is
            // added.
            if (nodeInfo.RepositoryType == RepositoryType.Root)
            {
                NewDirectoryName = rEdit.WorkPath;
                if (NewDirectoryName[NewDirectoryName.Length - 1] != Path.DirectorySeparatorChar)
                {
                    NewDirectoryName += Path.DirectorySeparatorChar;
                }
            }
            else if (nodeInfo.RepositoryType == RepositoryType.Directory)
            {
                NewDirectoryName = nodeInfo.WorkPath;
            }
            else
            {
                NewDirectoryName = Path.GetDirectoryName(nodeInfo.WorkPath);
            }

            if (NewDirectoryName[NewDirectoryName.Length - 1] != Path.DirectorySeparatorChar)
            {
                NewDirectoryName += Path.DirectorySeparatorChar;
            }

            frmRepositoryCreateDirectory frm = new frmRepositoryCreateDirectory();
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // For example, base work\a\ and the name new give work\a\new\ once the trailing
                // separator below is added.
                NewDirectoryName += frm.DirectoryName;
            }
            else
            {
                return true;
            }

            if (NewDirectoryName[NewDirectoryName.Length - 1] != Path.DirectorySeparatorChar)
            {
                NewDirectoryName += Path.DirectorySeparatorChar;
            }

            // A false result from CreateDirectoryRepository ends the command before any rebuild.
            if (rEdit.CreateDirectoryRepository(NewDirectoryName) == false)
            {
                return false;
            }

            System.Threading.Thread.Sleep(1000);

            /* 画面の表示を保管し、再表示にしたあと、最上位のノードを探索して
             * 画面の表示を表示させる
             */
            TreeNode topNode = TopNode;

            Dictionary<string, string> expand = new Dictionary<string, string>();
            GetRepositoryExpand(rEdit.Node, expand);
            rEdit.Node.Nodes.Clear();
            this.AddTreeRepositoryFormTable(rEdit.Node, rEdit.WorkPath, rEdit.TreeTable);
            SetRepositoryExpand(rEdit.Node, expand);
            if (NewDirectoryName[NewDirectoryName.Length - 1] != Path.DirectorySeparatorChar)
            {
                NewDirectoryName += Path.DirectorySeparatorChar;
            }
            this.SetRepositoryParentExpand_WorkPath(rEdit.Node, NewDirectoryName);
            // The new folder itself is selected, whereas the add-file and add-folder commands call
            // SetRepositoryParentSelect_WorkPath.
            this.SetRepositorySelect_WorkPath(rEdit.Node, NewDirectoryName);

            TopNode = topNode;
            return true;
        }

        /// <summary>
        /// 選択中のノードに追加
        /// </summary>
        public void Repository_SelectedNode_AddFind()
        {
            // Finds entries in the working folder that TreeTable does not hold, lets the user pick
            // some in a dialog, adds the picks to the repository, and rebuilds the root.
            RepositoryEdit rEdit = GetSelectedRepositoryEdit();
            if (rEdit == null)
            {
                return;
            }

            List<string> workFileData = new List<string>();
            List<string> FindList = new List<string>();
            List<string> AddPathList = new List<string>();
            // The paths are sorted so the dialog lists them in order.
            rEdit.GetWorkFileList(rEdit.WorkPath, workFileData);
            workFileData.Sort();
            string st;

            foreach (string path in workFileData)
            {
                // Only paths missing from TreeTable are offered. Files that are read-only, hidden,
                // or whose attributes cannot be read are left out. Directories are never filtered
                // by attributes, because File.Exists is false for them.
                if (rEdit.TreeTable.ContainsKey(path) == false)
                {
                    if (File.Exists(path) == true)
                    {
                        try
                        {
                            if ((File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                continue;
                            }
                            if ((File.GetAttributes(path) & FileAttributes.Hidden) == FileAttributes.Hidden)
                            {
                                continue;
                            }
                        }
                        catch
                        {
                            continue;
                        }
                    }
                    // Each path is stored relative to the working folder by cutting
                    // WorkPath.Length characters, which assumes every listed path starts with
                    // WorkPath. For example, WorkPath work\ and work\a\n.txt give a\n.txt.
                    st = path.Substring(rEdit.WorkPath.Length);
                    FindList.Add(st);
                }
            }
            if (FindList.Count == 0)
            {
                MsgBox.Show(this, "追加できるファイルまたは、フォルダがありません", "作業フォルダを検索して追加", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            frmRepositoryAddFind frm = new frmRepositoryAddFind();
            frm.SetFindPath(FindList);

            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                AddPathList = frm.AddPathList;
            }
            else
            {
                return;
            }

            if (AddPathList.Count == 0)
            {
                return;
            }

            // The picked relative paths are turned back into full paths by prefixing WorkPath, the
            // reverse of the cut made above.
            List<string> Files = new List<string>();
            foreach (string remain in AddPathList)
            {
                st = rEdit.WorkPath;
                st += remain;
                Files.Add(st);
            }
            // Unlike the copy commands, this one neither switches the file watcher nor pauses
            // before the rebuild.
            rEdit.AddPathListRepository(Files);



            /* 画面の表示を保管し、再表示にしたあと、最上位のノードを探索して
             * 画面の表示を表示させる
             */
            TreeNode topNode = TopNode;

            Dictionary<string, string> expand = new Dictionary<string, string>();
            GetRepositoryExpand(rEdit.Node, expand);
            rEdit.Node.Nodes.Clear();
            this.AddTreeRepositoryFormTable(rEdit.Node, rEdit.WorkPath, rEdit.TreeTable);
            SetRepositoryExpand(rEdit.Node, expand);

            TopNode = topNode;
        }

        /// <summary>
        /// 選択中のノードの名前を変える
        /// </summary>
        public void Repository_SelectedNode_ReName_Start()
        {
            // Same selection rules as the other edit commands. LabelEdit is turned on only here
            // and is turned off at the start of Repository_SelectedNode_ReName_End.
            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return;
            }
            if (nodeInfo.NodeType != NodeType.Repository)
            {
                return;
            }
            if (nodeInfo.RepositoryType == RepositoryType.Root)
            {
                if (nodeInfo.RepositoryMode != RepositoryMode.EditRoot)
                {
                    return;
                }
            }
            else if (nodeInfo.RepositoryMode != RepositoryMode.Edit)
            {
                return;
            }

            RepositoryEdit rEdit = GetSelectedRepositoryEdit();
            if (rEdit == null)
            {
                return;
            }

            LabelEdit = true;
            this.SelectedNode.BeginEdit();
        }
        /// <summary>
        /// 選択中のノードの名前を変える
        /// </summary>
        public bool Repository_SelectedNode_ReName_End(string NewName)
        {
            // LabelEdit is switched off before any check, so every return path leaves label
            // editing disabled.
            LabelEdit = false;
            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return false;
            }
            if (nodeInfo.NodeType != NodeType.Repository)
            {
                return false;
            }
            if (nodeInfo.RepositoryType == RepositoryType.Root)
            {
                if (nodeInfo.RepositoryMode != RepositoryMode.EditRoot)
                {
                    return false;
                }
            }
            else if (nodeInfo.RepositoryMode != RepositoryMode.Edit)
            {
                return false;
            }

            RepositoryEdit rEdit = GetSelectedRepositoryEdit();
            if (rEdit == null)
            {
                return false;
            }

            // Names equal while ignoring case return false. This refuses both an unchanged name
            // and a change of case only, such as a.txt to A.txt.
            if (StringComparer.CurrentCultureIgnoreCase.Compare(nodeInfo.Name, NewName) == 0)
            {
                return false;
            }

            if (nodeInfo.Name.CompareTo(NewName) != 0)
            {
                // The new path keeps the parent folder and swaps the last part. For example,
                // work\a\old.txt renamed to new.txt gives work\a\new.txt.
                string NewPath = Path.GetDirectoryName(nodeInfo.WorkPath);
                if (NewPath[NewPath.Length - 1] != Path.DirectorySeparatorChar)
                {
                    NewPath += Path.DirectorySeparatorChar;
                }
                NewPath += NewName;

                string oldPath = nodeInfo.WorkPath;
                string newPath = NewPath;
                // Directory paths get a trailing separator on both sides before the repository
                // rename. File paths are passed without one.
                if (nodeInfo.RepositoryType == RepositoryType.Directory)
                {
                    if (oldPath[oldPath.Length - 1] != Path.DirectorySeparatorChar)
                    {
                        oldPath += Path.DirectorySeparatorChar;
                    }
                    if (newPath[newPath.Length - 1] != Path.DirectorySeparatorChar)
                    {
                        newPath += Path.DirectorySeparatorChar;
                    }
                }

                // If ReNameRepository fails, false is returned and the node keeps its old name and
                // paths.
                if (rEdit.ReNameRepository(oldPath, newPath, true) == false)
                {
                    return false;
                }
                // The parent's Tag supplies the Url and WorkPath that the renamed branch is
                // rebuilt from.
                TreeNodeInfo parentNodeInfo = (TreeNodeInfo)this.SelectedNode.Parent.Tag;
                // The node keeps its place in the tree. Its Url and WorkPath, and those of its
                // descendants, are rebuilt from the new name under the same parent.
                nodeInfo.Name = NewName;
                this.UpdateRepository_MoveNode(this.SelectedNode, parentNodeInfo);
            }

            return true;
        }

        /// <summary>
        /// 選択中のノードを移動
        /// </summary>
        public void Repository_MoveNode(TreeNodeInfo OldNodeInfo, TreeNodeInfo ParentNodeInfo)
        {
            // Applies a tree move to the working copy. Only a non-root repository item moved under
            // a repository root or directory is renamed on disk. For nodes that are not repository
            // nodes it returns early, so the move commands can call it after every move.
            if (ParentNodeInfo == null)
            {
                return;
            }
            if (OldNodeInfo == null)
            {
                return;
            }
            if (ParentNodeInfo.NodeType != NodeType.Repository)
            {
                return;
            }
            if (OldNodeInfo.NodeType != NodeType.Repository)
            {
                return;
            }
            if (OldNodeInfo.RepositoryType == RepositoryType.Root)
            {
                return;
            }
            if (ParentNodeInfo.RepositoryType == RepositoryType.File)
            {
                return;
            }

            // The callers move the node before calling, so the lookup walks up from the node's new
            // position to find its edit.
            RepositoryEdit rEdit = GetSelectedRepositoryEdit();
            if (rEdit == null)
            {
                return;
            }

            string Name;
            string path;
            // The destination is the new parent's working folder plus the item's current last path
            // part. For example, moving work\a\x.txt under work\b gives work\b\x.txt.
            Name = Path.GetFileName(OldNodeInfo.WorkPath);
            path = ParentNodeInfo.WorkPath;
            if (path[path.Length - 1] != Path.DirectorySeparatorChar)
            {
                path += Path.DirectorySeparatorChar;
            }
            path += Name;

            string oldPath = OldNodeInfo.WorkPath;
            string newPath = path;
            if (OldNodeInfo.RepositoryType == RepositoryType.Directory)
            {
                if (oldPath[oldPath.Length - 1] != Path.DirectorySeparatorChar)
                {
                    oldPath += Path.DirectorySeparatorChar;
                }
                if (newPath[newPath.Length - 1] != Path.DirectorySeparatorChar)
                {
                    newPath += Path.DirectorySeparatorChar;
                }
            }

            // The third argument is false here and true in the rename command.
            if (rEdit.ReNameRepository(oldPath, newPath, false) == false)
            {
                return;
            }

            // SelectedNode is the moved node, because the callers reselect it before this call.
            this.UpdateRepository_MoveNode(this.SelectedNode, ParentNodeInfo);
        }

        /// <summary>
        /// 選択中のノードを変更
        /// </summary>
        public bool Repository_SelectedNode_Property(string WorkPath)
        {
            // Returns false only when nothing is selected or a file node has no parent. Every
            // other case returns true, including non-repository nodes, for which nothing is shown.
            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return false;
            }
            if (nodeInfo.NodeType != NodeType.Repository)
            {
                return true;
            }

            // The file property form gets the file's Url, its parent's Url, the name and the
            // working root. EditFile is set only while the file is in Edit mode.
            if (nodeInfo.RepositoryType == RepositoryType.File)
            {
                string parentUrl;
                if (this.SelectedNode.Parent == null)
                {
                    return false;
                }
                TreeNodeInfo treeNodeInfoParent = (TreeNodeInfo)this.SelectedNode.Parent.Tag;
                parentUrl = treeNodeInfoParent.Url;

                frmRepositoryPropertyFile frm = new frmRepositoryPropertyFile();
                frm.Url = nodeInfo.Url;
                frm.ParentUrl = parentUrl;
                frm.FileName = nodeInfo.Name;
                frm.WorkPathRoot = WorkPath;
                if (nodeInfo.RepositoryMode == RepositoryMode.Edit)
                {
                    frm.EditFile = nodeInfo.WorkPath;
                }
                frm.InitData();
                frm.ShowDialog(this);
            }
            else if (nodeInfo.RepositoryType == RepositoryType.Root)
            {
                // Roots and directories open separate property forms, each preloaded with the log
                // for its Url.
                frmRepositoryPropertyRoot frm = new frmRepositoryPropertyRoot();
                frm.Url = nodeInfo.Url;
                frm.DirectoryName = nodeInfo.Name;
                frm.SetRepositoryLog();
                frm.ShowDialog(this);
            }
            else
            {
                frmRepositoryPropertyDirectory frm = new frmRepositoryPropertyDirectory();
                frm.Url = nodeInfo.Url;
                frm.DirectoryName = nodeInfo.Name;
                frm.SetRepositoryLog();
                frm.ShowDialog(this);
            }
            return true;
        }

        /// <summary>
        /// 選択中のノードを出力
        /// </summary>
        public bool Repository_SelectedNode_Export()
        {
            // Nodes in Edit or EditRoot mode, and non-repository nodes, are skipped but still
            // return true. Only a missing selection returns false.
            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return false;
            }
            if (nodeInfo.NodeType != NodeType.Repository)
            {
                return true;
            }
            if (nodeInfo.RepositoryMode == RepositoryMode.Edit)
            {
                return true;
            }
            if (nodeInfo.RepositoryMode == RepositoryMode.EditRoot)
            {
                return true;
            }

            frmRepositoryExport frm = new frmRepositoryExport();
            frm.Url = nodeInfo.Url;
            frm.SetRepositoryLog();
            frm.ShowDialog(this);
            return true;
        }
        /// <summary>
        /// リポジトリを再描画
        /// </summary>
        public bool Repository_SelectedNode_TreeUpdate()
        {
            // Rebuilds the edited root's children from the working folder and TreeTable, keeping
            // expansion and scroll position, without changing any files.
            RepositoryEdit rEdit = GetSelectedRepositoryEdit();
            if (rEdit == null)
            {
                return false;
            }

            /* 画面の表示を保管し、再表示にしたあと、最上位のノードを探索して
             * 画面の表示を表示させる
             */
            TreeNode topNode = TopNode;

            Dictionary<string, string> expand = new Dictionary<string, string>();
            GetRepositoryExpand(rEdit.Node, expand);
            rEdit.Node.Nodes.Clear();
            this.AddTreeRepositoryFormTable(rEdit.Node, rEdit.WorkPath, rEdit.TreeTable);
            SetRepositoryExpand(rEdit.Node, expand);

            TopNode = topNode;
            return true;
        }

        /// <summary>
        /// リポジトリを開く
        /// </summary>
        public bool Repository_SelectedNode_ProcessStartExplorer()
        {
            // Opens Explorer on a repository node's working folder. For a file node it opens the
            // file's containing folder.
            if (this.SelectedNode == null)
            {
                return false;
            }

            TreeNodeInfo nodeInfo = (TreeNodeInfo)this.SelectedNode.Tag;

            if (nodeInfo.NodeType != NodeType.Repository)
            {
                return false;
            }

            string path = "";
            // Any other repository type leaves path empty, so the length check below returns
            // false.
            switch (nodeInfo.RepositoryType)
            {
                case RepositoryType.Root:
                case RepositoryType.Directory :
                    path = nodeInfo.WorkPath;
                    break;
                case RepositoryType.File :
                    path = Path.GetDirectoryName(nodeInfo.WorkPath);
                    break;
            }

            // Paths shorter than three characters are refused. For example, C: is rejected, while
            // C:\ passes.
            if (path.Length < 3)
            {
                return false;
            }

            // Explorer receives the /n switch followed by the folder path.
            Process.Start("EXPLORER.EXE", "/n, " + path);
            return true;
        }
        /// <summary>
        /// 選択中のノードの情報
        /// </summary>
        /// <returns></returns>
        public string GetSelectedNode_RepositoryPath()
        {
            /* URLを返す
             */
            if (this.SelectedNode == null)
            {
                // Returns the Url only for repository nodes in Normal mode, and an empty string
                // otherwise. Nodes listed by AddTreeRepositoryData have mode None, so they always
                // give an empty string.
                return "";
            }

            TreeNodeInfo nodeInfo = (TreeNodeInfo)this.SelectedNode.Tag;

            if ((nodeInfo.NodeType == NodeType.Repository) &&
                (nodeInfo.RepositoryMode == RepositoryMode.Normal))
            {
                return nodeInfo.Url;
            }
            return "";
        }
        /// <summary>
        /// ノード位置移動にあたり、URL、作業フォルダの調整を行う
        /// </summary>
        public void UpdateRepository_MoveNode(TreeNode node, TreeNodeInfo ParentNodeInfo)
        {
            // Rebuilds a node's Url and WorkPath from its parent's values and its own Name, then
            // repeats the step for directory children. The parent's Url and WorkPath must be
            // non-empty, because their last character is read.
            if (node == null)
            {
                return;
            }

            TreeNodeInfo nodeInfo = (TreeNodeInfo)node.Tag;

            nodeInfo.Url = ParentNodeInfo.Url;
            if (nodeInfo.Url[nodeInfo.Url.Length - 1] != '/')
            {
                nodeInfo.Url += '/';
            }
            nodeInfo.Url += nodeInfo.Name;

            nodeInfo.WorkPath = ParentNodeInfo.WorkPath;
            if (nodeInfo.WorkPath[nodeInfo.WorkPath.Length - 1] != Path.DirectorySeparatorChar)
            {
                nodeInfo.WorkPath += Path.DirectorySeparatorChar;
            }
            nodeInfo.WorkPath += nodeInfo.Name;

            // The same object is assigned back to Tag, since its fields were changed in place.
            node.Tag = nodeInfo;

            // Children are updated against the info just recomputed, so each level builds on its
            // parent's new paths. Files have no children to visit.
            if (nodeInfo.RepositoryType == RepositoryType.Directory)
            {
                foreach (TreeNode n in node.Nodes)
                {
                    this.UpdateRepository_MoveNode(n, nodeInfo);
                }
            }
        }
        /// <summary>
        /// テーブルからTreeNodeを作り出す
        /// </summary>
        /// <param name="node"></param>
        /// <param name="path"></param>
        /// <param name="table"></param>
        private void AddTreeRepositoryFormTable(TreeNode node, string path, Dictionary<string, string> table)
        {
            // Walks the working folder on disk and shows only entries that have a TreeTable key
            // whose value is neither "Delete" nor "ReNameOld". Folders are added before files.
            // Every created node is in Edit mode, with its Url derived from the parent's Url. Any
            // exception ends the whole walk silently and keeps the nodes added so far.
            try
            {
                string remain;
                TreeNodeInfo nodeInfoParent = (TreeNodeInfo)node.Tag;

                string filter = "*.*";

                string[] direc = Directory.GetDirectories(path);
                string p;
                TreeNodeInfo nodeInfo;
                TreeNode setNode;
                foreach (string directory in direc)
                {
                    p = directory;
                    // Directory keys carry a trailing separator, so one is added before the
                    // lookup. File keys are looked up by the full path as returned.
                    if (p[p.Length - 1] != Path.DirectorySeparatorChar)
                    {
                        p += Path.DirectorySeparatorChar;
                    }

                    // A folder with no key is neither shown nor descended into, so nothing beneath
                    // it appears, even if its contents have keys.
                    if (table.ContainsKey(p) == true)
                    {
                        remain = table[p];
                        if ((remain.CompareTo("Delete") != 0) &&
                            (remain.CompareTo("ReNameOld") != 0))
                        {
                            nodeInfo = new TreeNodeInfo();
                            nodeInfo.NodeType = NodeType.Repository;
                            nodeInfo.RepositoryType = RepositoryType.Directory;
                            nodeInfo.Name = Path.GetFileName(directory);
                            nodeInfo.Image = GetImageNameDefault();
                            nodeInfo.Url = nodeInfoParent.Url;
                            if (nodeInfoParent.Url[nodeInfoParent.Url.Length - 1] != '/')
                            {
                                nodeInfo.Url += '/';
                            }
                            nodeInfo.Url += Path.GetFileName(directory);
                            nodeInfo.WorkPath = directory;
                            nodeInfo.RepositoryMode = RepositoryMode.Edit;
                            // A .svn folder is never shown or walked, even when TreeTable holds a
                            // key for it.
                            if (nodeInfo.Name.CompareTo(".svn") != 0)
                            {
                                setNode = new TreeNode();
                                this.SetTreeNodeInfo(setNode, nodeInfo);
                                node.Nodes.Add(setNode);
                                // The recursion passes the folder path without the trailing
                                // separator, as returned by Directory.GetDirectories.
                                this.AddTreeRepositoryFormTable(setNode, nodeInfo.WorkPath, table);
                            }
                        }
                    }
                }
                string[] files = Directory.GetFiles(path, filter);
                foreach (string file in files)
                {
                    if (table.ContainsKey(file) == true)
                    {
                        remain = table[file];
                        if ((remain.CompareTo("Delete") != 0) &&
                            (remain.CompareTo("ReNameOld") != 0))
                        {
                            nodeInfo = new TreeNodeInfo();
                            nodeInfo.NodeType = NodeType.Repository;
                            nodeInfo.RepositoryType = RepositoryType.File;
                            nodeInfo.Name = Path.GetFileName(file);
                            nodeInfo.Image = GetImageNameDefault();
                            nodeInfo.Url = nodeInfoParent.Url;
                            if (nodeInfoParent.Url[nodeInfoParent.Url.Length - 1] != '/')
                            {
                                nodeInfo.Url += '/';
                            }
                            nodeInfo.Url += Path.GetFileName(file);
                            nodeInfo.WorkPath = file;
                            nodeInfo.RepositoryMode = RepositoryMode.Edit;
                            setNode = new TreeNode();
                            this.SetTreeNodeInfo(setNode, nodeInfo);
                            node.Nodes.Add(setNode);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// リポジトリよりTreeNodeを作り出す
        /// </summary>
        /// <param name="node"></param>
        /// <param name="path"></param>
        private void AddTreeRepositoryData(TreeNode node, string path)
        {
            // Lists the repository at the URL in path and adds a node for each entry. Entries get
            // mode None and no WorkPath.
            TreeNodeInfo nodeInfoParent = (TreeNodeInfo)node.Tag;
            try
            {
                // The SvnClient is disposed when the listing finishes. Each nested call below
                // opens its own client while the outer listing is still running.
                using (SvnClient client = new SvnClient())
                {
                    // The listed folder itself comes first, with BaseUri equal to EntryUri, and is
                    // not added as its own child.
                    client.List(new Uri(path), delegate (object sender, SvnListEventArgs le)
                    {
                        if ((le.Name.Length == 0) || le.BaseUri.Equals(le.EntryUri))
                        {
                            return;
                        }

                        // The Url is built from the parent node's Url and the entry name, not from
                        // the entry's own URI.
                        TreeNodeInfo nodeInfo = new TreeNodeInfo();
                        nodeInfo.NodeType = NodeType.Repository;
                        if (le.Entry.NodeKind == SvnNodeKind.Directory)
                        {
                            nodeInfo.RepositoryType = RepositoryType.Directory;
                        }
                        else
                        {
                            nodeInfo.RepositoryType = RepositoryType.File;
                        }
                        nodeInfo.Name = le.Name;
                        nodeInfo.Image = GetImageNameDefault();
                        nodeInfo.Url = nodeInfoParent.Url;
                        if (nodeInfoParent.Url[nodeInfoParent.Url.Length - 1] != '/')
                        {
                            nodeInfo.Url += '/';
                        }
                        nodeInfo.Url += le.Name;
                        nodeInfo.RepositoryMode = RepositoryMode.None;

                        TreeNode setNode = new TreeNode();
                        this.SetTreeNodeInfo(setNode, nodeInfo);
                        node.Nodes.Add(setNode);
                        if (nodeInfo.RepositoryType == RepositoryType.Directory)
                        {
                            // Each directory is read by a further call, one server listing per
                            // folder. A failure inside a nested call is caught and reported there,
                            // and the outer listing continues.
                            this.AddTreeRepositoryData(setNode, nodeInfo.Url);
                        }
                    });
                }
            }
            catch
            {
                // Any failure is shown as a warning and the nodes already added stay in the tree.
                // This includes a malformed URL rejected by the Uri constructor.
                MsgBox.Show(this, "一覧の取得できません", "データ置き場", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// フォルダを作る
        /// </summary>
        public void AddSelectedNode_Directory()
        {
            // For a repository selection, a new folder is made in the working copy unless the node
            // is in Normal mode. For every other selection, including none, a user folder is added
            // through the dialog below.
            if (this.SelectedNode != null)
            {
                TreeNodeInfo nodeInfo = (TreeNodeInfo)this.SelectedNode.Tag;
                if (nodeInfo.NodeType == NodeType.Repository)
                {
                    if (nodeInfo.RepositoryMode == RepositoryMode.Normal)
                    {
                        MsgBox.Show(this, "データの修正中にしか追加ができません", "追加", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Every false result from Repository_SelectedNode_CreateDirectory shows this
                    // message, including returns from its selection checks.
                    if (this.Repository_SelectedNode_CreateDirectory() == false)
                    {
                        MsgBox.Show(this, "フォルダが既に存在します。新しいフォルダの作成ができません", "新しいフォルダの作成", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }
            }

            frmDirectoryNodeEdit frm = new frmDirectoryNodeEdit();
            frm.Text = "フォルダの追加";
            frm.SetImageNameList(this.m_ImageNameList);
            // The first image name is the default, so m_ImageNameList must hold at least one
            // entry.
            frm.ImageName = this.m_ImageNameList[0];

            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                TreeNodeInfo nodeInfo = new TreeNodeInfo();
                nodeInfo.NodeType = NodeType.Directory;
                nodeInfo.Name = frm.DirectoryName;
                nodeInfo.Image = frm.ImageName;
                this.AddSelectedNodeParent(nodeInfo);
            }
            // The dialog is disposed whether or not it was confirmed.
            frm.Dispose();
        }

        /// <summary>
        /// 選択中のノードの情報を編集
        /// </summary>
        public void EditSelectedNode()
        {
            if (this.SelectedNode == null)
            {
                return;
            }

            // Folders and shortcuts have their name, image and path (for shortcuts) edited in
            // place. Only repository roots not under edit can be edited. Other repository nodes
            // are left alone.
            TreeNodeInfo nodeInfo = (TreeNodeInfo)this.SelectedNode.Tag;
            switch (nodeInfo.NodeType)
            {
                case NodeType.Directory:
                    {
                        frmDirectoryNodeEdit frm = new frmDirectoryNodeEdit();
                        frm.Text = "フォルダの編集";
                        frm.DirectoryName = nodeInfo.Name;
                        frm.SetImageNameList(this.m_ImageNameList);
                        frm.ImageName = nodeInfo.Image;
                        if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        {
                            nodeInfo.Name = frm.DirectoryName;
                            nodeInfo.Image = frm.ImageName;
                            this.SetTreeNodeInfo(this.SelectedNode, nodeInfo);
                        }
                        frm.Dispose();
                        return;
                    }
                case NodeType.ShortCut:
                    {
                        frmShortCutNodeEdit frm = new frmShortCutNodeEdit();
                        frm.Text = "ショートカットの編集";
                        frm.ShortCutName = nodeInfo.Name;
                        frm.ShortCutPath = nodeInfo.Url;
                        frm.SetImageNameList(this.m_ImageNameList);
                        frm.ImageName = nodeInfo.Image;
                        if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        {
                            nodeInfo.Name = frm.ShortCutName;
                            nodeInfo.Url = frm.ShortCutPath;
                            nodeInfo.Image = frm.ImageName;
                            this.SetTreeNodeInfo(this.SelectedNode, nodeInfo);
                        }
                        frm.Dispose();
                        return;
                    }
                case NodeType.Repository:
                    {
                        if (nodeInfo.RepositoryType == RepositoryType.Root)
                        {
                            // A root under edit is refused before its Url can change beneath the
                            // open edit.
                            if (nodeInfo.RepositoryMode == RepositoryMode.EditRoot)
                            {
                                MsgBox.Show(this, "修正中のため削除ができません", "削除", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            frmRepositoryNodeEdit frm = new frmRepositoryNodeEdit();
                            frm.Text = "データ置き場の編集";
                            frm.RepositoryName = nodeInfo.Name;
                            frm.RepositoryPath = nodeInfo.Url;
                            frm.SetImageNameList(this.m_ImageNameList);
                            frm.ImageName = nodeInfo.Image;
                            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                            {
                                nodeInfo.Name = frm.RepositoryName;
                                // The new Url goes through CreateRepositoryExpandTableName before
                                // being stored, the same as when a root is added.
                                nodeInfo.Url = CreateRepositoryExpandTableName(frm.RepositoryPath);
                                nodeInfo.Image = frm.ImageName;
                                // The old children are cleared before the reload, so the listing
                                // from the new Url does not mix with the old entries.
                                this.SelectedNode.Nodes.Clear();
                                this.SetTreeNodeInfo(this.SelectedNode, nodeInfo);
                                this.UpdateTreeRepositoryData_SelectNode();
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// データ置き場を作る
        /// </summary>
        public void AddSelectedNode_RepositoryRoot()
        {
            // A root can be placed only under a user folder. A folder selection gets the root as a
            // child, and any other non-repository selection places it through
            // AddSelectedNodeParent. No repository node, and nothing whose parent is a repository
            // node, can receive it.
            if (this.SelectedNode == null)
            {
                MsgBox.Show(this, "データ置き場はフォルダの下にしか追加できません", "追加", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool bParent = true;
            TreeNodeInfo nodeInfo = (TreeNodeInfo)this.SelectedNode.Tag;
            if (nodeInfo.NodeType == NodeType.Repository)
            {
                MsgBox.Show(this, "データ置き場に追加ができません", "追加", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (nodeInfo.NodeType == NodeType.Directory)
            {
                bParent = false;
            }
            else
            {
                // A top-level node that is not a folder has no folder to hold the root, so the
                // command is refused.
                if (this.SelectedNode.Parent == null)
                {
                    MsgBox.Show(this, "データ置き場はフォルダの下にしか追加できません", "追加", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                TreeNodeInfo nodeInfoPa = (TreeNodeInfo)this.SelectedNode.Parent.Tag;
                if (nodeInfoPa.NodeType == NodeType.Repository)
                {
                    MsgBox.Show(this, "データ置き場に追加ができません", "追加", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            frmRepositoryNodeEdit frm = new frmRepositoryNodeEdit();
            frm.Text = "データ置き場の追加";
            frm.SetImageNameList(this.m_ImageNameList);
            frm.ImageName = this.m_ImageNameList[0];

            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                TreeNodeInfo rootInfo = new TreeNodeInfo();
                rootInfo.NodeType = NodeType.Repository;
                rootInfo.RepositoryType = RepositoryType.Root;
                rootInfo.Image = frm.ImageName;
                rootInfo.Name = frm.RepositoryName;
                rootInfo.Url = CreateRepositoryExpandTableName(frm.RepositoryPath);
                if (bParent == true)
                {
                    this.AddSelectedNodeParent(rootInfo);
                }
                else
                {
                    this.AddSelectedNode(rootInfo);
                }

                // Server content is loaded only if the node selected at this point is a repository
                // root.
                this.UpdateTreeRepositoryData_SelectNode();
            }
            frm.Dispose();
        }

        /// <summary>
        /// 選択中のノードのリポジトリのノードを更新
        /// </summary>
        private void UpdateTreeRepositoryData_SelectNode()
        {
            // Loads the selected root from the server, applies its saved expansion, and then loads
            // any roots found deeper in its subtree.
            if (this.SelectedNode == null)
            {
                return;
            }
            TreeNodeInfo nodeInfo = (TreeNodeInfo)this.SelectedNode.Tag;
            if (nodeInfo.NodeType != NodeType.Repository)
            {
                return;
            }
            if (nodeInfo.RepositoryType != RepositoryType.Root)
            {
                return;
            }
            this.AddTreeRepositoryData(this.SelectedNode, nodeInfo.Url);
            SetRepositoryExpand(this.SelectedNode);
            this.RecursiveShowToRepository(this.SelectedNode);
        }

        /// <summary>
        /// TreeNodeを更新する
        /// </summary>
        /// <param name="Parentnode"></param>
        private void RecursiveShowToRepository(TreeNode Parentnode)
        {
            // Depth-first walk. Repository roots are loaded and then walked into. Non-root
            // repository nodes are skipped along with their subtrees. Folders and shortcuts are
            // walked into.
            TreeNodeInfo nodeInfo;

            foreach (TreeNode node in Parentnode.Nodes)
            {
                nodeInfo = (TreeNodeInfo)node.Tag;
                if (nodeInfo.NodeType == NodeType.Repository)
                {
                    if (nodeInfo.RepositoryType != RepositoryType.Root)
                    {
                        continue;
                    }

                    this.AddTreeRepositoryData(node, nodeInfo.Url);
                    SetRepositoryExpand(node);
                }
                this.RecursiveShowToRepository(node);
            }
        }

        /// <summary>
        /// リポジトリのノードを更新
        /// </summary>
        public void UpdateTreeRepositoryData()
        {
            // Each top-level node has its descendants loaded first and is then loaded itself if it
            // is a root. TopNode is restored only when it was non-null beforehand.
            TreeNode topNode = TopNode;

            TreeNodeInfo nodeInfo;
            foreach (TreeNode node in this.Nodes)
            {
                RecursiveShowToRepository(node);
                nodeInfo = (TreeNodeInfo)node.Tag; 
                if (nodeInfo.NodeType == NodeType.Repository)
                {
                    if (nodeInfo.RepositoryType == RepositoryType.Root)
                    {
                        this.AddTreeRepositoryData(node, nodeInfo.Url);
                        SetRepositoryExpand(node);
                    }
                }

            }

            if (topNode != null)
            {
                TopNode = topNode;
            }
        }

        /// <summary>
        /// 修正中のファイル・フォルダが色んなところにないか探す
        /// </summary>
        /// <param name="WorkPath"></param>
        public void RepositoryFind(string WorkPath)
        {
            // The form gets the whole node collection and the working folder, and is disposed
            // after it closes.
            frmRepositoryFind frm = new frmRepositoryFind();
            frm.Nodes = this.Nodes;
            frm.WorkPath = WorkPath;
            frm.ShowDialog(this);
            frm.Dispose();
        }

        /// <summary>
        /// 選択中のノードを上に移動
        /// </summary>
        public void MoveSelectedNode_Up()
        {
            // Swaps the selected node with its previous sibling. Only the tree order changes, and
            // no working-copy or server call is made.
            if (this.SelectedNode == null)
            {
                return;
            }


            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return;
            }

            // Non-root repository nodes in Normal mode are ignored silently.
            if (nodeInfo.NodeType == NodeType.Repository)
            {
                if (nodeInfo.RepositoryType != RepositoryType.Root)
                {
                    if (nodeInfo.RepositoryMode == RepositoryMode.Normal)
                    {
                        return;
                    }
                }
            }

            TreeNodeCollection collection;
            // Shortcuts and repository nodes may not sit at the top level, so they are refused
            // there.
            if (this.SelectedNode.Parent == null)
            {
                collection = this.Nodes;
                if (nodeInfo.NodeType == NodeType.ShortCut)
                {
                    MsgBox.Show(this, "ショートカットはフォルダの下にしか移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (nodeInfo.NodeType == NodeType.Repository)
                {
                    MsgBox.Show(this, "データ置き場はフォルダの下にしか移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                collection = this.SelectedNode.Parent.Nodes;
                TreeNodeInfo pa = (TreeNodeInfo)this.SelectedNode.Parent.Tag;
                if (pa.NodeType == NodeType.ShortCut)
                {
                    MsgBox.Show(this, "ショートカットの下に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;                
                }
                else if (pa.NodeType == NodeType.Repository)
                {
                    // Under a repository parent, only non-root repository nodes may be reordered.
                    if (nodeInfo.NodeType != NodeType.Repository)
                    {
                        MsgBox.Show(this, "データ置き場の下に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (nodeInfo.RepositoryType == RepositoryType.Root)
                    {
                        MsgBox.Show(this, "データ置き場の下に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }

            if (collection.Count == 1)
            {
                return;
            }

            TreeNode s = this.SelectedNode;

            int index = collection.IndexOf(s);
            if (index == 0)
            {
                return;
            }

            // The node is removed and reinserted one slot earlier. For example, index 2 in [a, b,
            // c] becomes [a, c, b]. It is selected again afterwards so that it stays the
            // selection.
            s.Remove();

            collection.Insert(index - 1, s);
            this.SelectedNode = s;
        }

        /// <summary>
        /// 選択中のノードを下に移動
        /// </summary>
        public void MoveSelectedNode_Down()
        {
            // Swaps the selected node with its next sibling. Only the tree order changes.
            if (this.SelectedNode == null)
            {
                return;
            }

            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return;
            }

            if (nodeInfo.NodeType == NodeType.Repository)
            {
                if (nodeInfo.RepositoryType != RepositoryType.Root)
                {
                    if (nodeInfo.RepositoryMode == RepositoryMode.Normal)
                    {
                        return;
                    }
                }
            }

            TreeNodeCollection collection;
            if (this.SelectedNode.Parent == null)
            {
                collection = this.Nodes;
                if (nodeInfo.NodeType == NodeType.ShortCut)
                {
                    MsgBox.Show(this, "ショートカットはフォルダの下にしか移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (nodeInfo.NodeType == NodeType.Repository)
                {
                    MsgBox.Show(this, "データ置き場はフォルダの下にしか移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

            }
            else
            {
                collection = this.SelectedNode.Parent.Nodes;
                TreeNodeInfo pa = (TreeNodeInfo)this.SelectedNode.Parent.Tag;
                if (pa.NodeType == NodeType.ShortCut)
                {
                    MsgBox.Show(this, "ショートカットの下に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (pa.NodeType == NodeType.Repository)
                {
                    if (nodeInfo.NodeType != NodeType.Repository)
                    {
                        MsgBox.Show(this, "データ置き場の下に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (nodeInfo.RepositoryType == RepositoryType.Root)
                    {
                        MsgBox.Show(this, "データ置き場の下に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }

            if (collection.Count == 1)
            {
                return;
            }

            TreeNode s = this.SelectedNode;

            int index = collection.IndexOf(s);
            // The last node cannot move down. Otherwise it is reinserted one slot later, so index
            // 0 in [a, b, c] becomes [b, a, c].
            if (index == collection.Count - 1)
            {
                return;
            }

            s.Remove();

            collection.Insert(index + 1, s);
            this.SelectedNode = s;
        }
        /// <summary>
        /// 選択中のノードを右に移動
        /// </summary>
        public void MoveSelectedNode_Right()
        {
            // Moves the selected node out one level, making it the last child of its grandparent,
            // or the last top-level node when its parent is at the top. It then renames the
            // working-copy item to match.
            if (this.SelectedNode == null)
            {
                return;
            }

            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return;
            }

            if (nodeInfo.NodeType == NodeType.Repository)
            {
                if (nodeInfo.RepositoryType != RepositoryType.Root)
                {
                    if (nodeInfo.RepositoryMode == RepositoryMode.Normal)
                    {
                        return;
                    }
                }
            }

            TreeNodeCollection collection;
            // newParentInfo stays an empty object in both top-level cases. Only non-repository
            // nodes get past those cases, and Repository_MoveNode returns early for them.
            TreeNodeInfo newParentInfo = new TreeNodeInfo();

            if (this.SelectedNode.Parent == null)
            {
                collection = this.Nodes;

                if (nodeInfo.NodeType == NodeType.ShortCut)
                {
                    MsgBox.Show(this, "ショートカットはフォルダの下にしか移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (nodeInfo.NodeType == NodeType.Repository)
                {
                    MsgBox.Show(this, "データ置き場はフォルダの下にしか移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else if (this.SelectedNode.Parent.Parent == null)
            {
                // A node whose parent is top-level becomes a top-level node. A top-level node is
                // moved to the end of the top level.
                collection = this.Nodes;

                if (nodeInfo.NodeType == NodeType.ShortCut)
                {
                    MsgBox.Show(this, "ショートカットはフォルダの下にしか移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (nodeInfo.NodeType == NodeType.Repository)
                {
                    MsgBox.Show(this, "データ置き場はフォルダの下にしか移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                collection = this.SelectedNode.Parent.Parent.Nodes;
                newParentInfo = (TreeNodeInfo)this.SelectedNode.Parent.Parent.Tag;

                if (newParentInfo.NodeType == NodeType.ShortCut)
                {
                    MsgBox.Show(this, "ショートカットの下に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (newParentInfo.NodeType == NodeType.Repository)
                {
                    if (nodeInfo.NodeType != NodeType.Repository)
                    {
                        MsgBox.Show(this, "データ置き場の下に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (nodeInfo.RepositoryType == RepositoryType.Root)
                    {
                        MsgBox.Show(this, "データ置き場の下に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // A child directly under a repository root may not be moved out of that root.
                TreeNodeInfo pa = (TreeNodeInfo)this.SelectedNode.Parent.Tag;
                if ((pa.NodeType == NodeType.Repository) &&
                    (pa.RepositoryType == RepositoryType.Root))
                {
                    MsgBox.Show(this, "データ置き場の外に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            TreeNode s = this.SelectedNode;

            s.Remove();

            // Add puts the node after its new siblings.
            collection.Add(s);
            this.SelectedNode = s;

            // The tree move comes first, so the repository lookup in Repository_MoveNode starts
            // from the node's new place.
            Repository_MoveNode(nodeInfo, newParentInfo);
        }

        /// <summary>
        /// Moves the selected node into its previous sibling as that sibling's last child, then
        /// renames the working-copy item to match. The first child of a level has no previous
        /// sibling and is left alone.
        /// </summary>
        public void MoveSelectedNode_Left()
        {
            if (this.SelectedNode == null)
            {
                return;
            }

            if (this.SelectedNode.PrevNode == null)
            {
                return;
            }

            TreeNodeInfo nodeInfo = this.GetSelectedTreeNodeInfo();
            if (nodeInfo == null)
            {
                return;
            }

            if (nodeInfo.NodeType == NodeType.Repository)
            {
                if (nodeInfo.RepositoryType != RepositoryType.Root)
                {
                    if (nodeInfo.RepositoryMode == RepositoryMode.Normal)
                    {
                        return;
                    }
                }
            }

            // The previous sibling becomes the new parent. A shortcut cannot hold children, and a
            // repository item can only hold non-root repository nodes.
            TreeNodeInfo newParentInfo = (TreeNodeInfo)this.SelectedNode.PrevNode.Tag;

            if (newParentInfo.NodeType == NodeType.ShortCut)
            {
                MsgBox.Show(this, "ショートカットの下に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (newParentInfo.NodeType == NodeType.Repository)
            {
                if (nodeInfo.NodeType != NodeType.Repository)
                {
                    MsgBox.Show(this, "データ置き場の下に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (nodeInfo.RepositoryType == RepositoryType.Root)
                {
                    MsgBox.Show(this, "データ置き場の下に移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A repository file cannot become a parent.
                if (newParentInfo.RepositoryType == RepositoryType.File)
                {
                    MsgBox.Show(this, "フォルダの下にしか移動ができません", "移動", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            TreeNodeCollection collection = this.SelectedNode.PrevNode.Nodes;

            TreeNode s = this.SelectedNode;

            s.Remove();

            collection.Add(s);
            this.SelectedNode = s;

            // Repository_MoveNode renames the item under the new parent's working folder and
            // refreshes Url and WorkPath for the moved branch.
            Repository_MoveNode(nodeInfo, newParentInfo);

        }
    }
}
