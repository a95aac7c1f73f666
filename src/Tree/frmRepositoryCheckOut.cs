/*
 * A modal dialog that checks out a Subversion URL with SharpSvn on a background worker, can merge
 * that working copy toward a requested revision, and copies the result into a work folder while
 * listing progress in a grid. The caller sets Url, CheckOutPath and WorkPath, plus MergePath and
 * Revision for a merge, before showing the form; Load then starts the worker. The worker collects
 * every file and folder into m_CheckOutPathList and m_MergePathList as work-folder paths, and
 * together with the copy routines records an action ("CheckOut", "Add" or "Delete") per
 * work-folder path in m_TreeTable. SharpSvn notifications and the final line reach the grid
 * through Invoke on the UI thread. m_DoWork blocks closing while the worker runs, and Result
 * reports whether the run finished without an exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using SharpSvn;

namespace iDAM.Tree
{
    public partial class frmRepositoryCheckOut : Form 
    { 

        #region メンバー変数    
        /// <summary>
        /// バックグラウンドで処理中かどうか
        /// </summary>
        private bool m_DoWork;

        /// <summary>
        /// 終了処理が正常な状態かどうか（OKで処理終了ならtrue それ以外はfalse）
        /// </summary>
        private bool m_Result;

        /// <summary>
        /// Local folder the URL is checked out into; its length is also the prefix cut from
        /// checkout paths when they are turned into work-folder paths.
        /// </summary>
        private string m_CheckOutPath;
        private string m_WorkPath;
        /// <summary>
        /// Unlike the other strings this one is not set in the constructor and starts as null, so
        /// MergePath must be assigned before the merge branch runs.
        /// </summary>
        private string m_MergePath;
        /// <summary>
        /// The worker switches this between CheckOutPath and MergePath so that client_Notify can
        /// trim it from each notified path.
        /// </summary>
        private string m_FileOutPath;    //チェックアウト時に表示するフォルダ
        private string m_Url;
        /// <summary>
        /// -1 means no target revision was requested, which skips the merge branch.
        /// </summary>
        private long m_Revision;

        /// <summary>
        /// Filled by GetWorkFileList and then rewritten in place to work-folder paths; public so
        /// the caller can read it after the dialog closes.
        /// </summary>
        public List<string> m_CheckOutPathList;

        public List<string> m_MergePathList;

        /// <summary>
        /// Maps each work-folder path to its action string; folder keys end with a directory
        /// separator, file keys do not.
        /// </summary>
        public Dictionary<string, string> m_TreeTable;
        #endregion


        #region constructor・destructor

        public frmRepositoryCheckOut()
        {
            InitializeComponent();
            // m_Result keeps its default false until the worker completes without error.
            m_DoWork = false;
            m_WorkPath = "";            
            m_CheckOutPath = "";            
            m_FileOutPath = "";
            m_Url = "";
            m_Revision = -1;

            m_CheckOutPathList = new List<string>();
            m_MergePathList = new List<string>();
            m_TreeTable = new Dictionary<string, string>();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 作業用フォルダのパス
        /// </summary>
        public string WorkPath
        {
            get { return m_WorkPath; }
            set { m_WorkPath = value; }
        }

        /// <summary>
        /// チェクアウトのパス
        /// </summary>
        public string CheckOutPath
        {
            get { return m_CheckOutPath; }
            set { m_CheckOutPath = value; }
        }

        /// <summary>
        /// マージのパス
        /// </summary>
        public string MergePath
        {
            get { return m_MergePath; }
            set { m_MergePath = value; }
        }

        /// <summary>
        /// ファイル取得時に表示するパス
        /// </summary>
        public string FileOutPath
        {
            get { return m_FileOutPath; }
            set { m_FileOutPath = value; }
        }

        /// <summary>
        /// URL（サーバー上のパス）
        /// </summary>
        public string Url
        {
            get { return m_Url; }
            set { m_Url = value; }
        }

        /// <summary>
        /// リビジョン
        /// </summary>
        public long Revision
        {
            get { return m_Revision; }
            set { m_Revision = value; }
        }


        /// <summary>
        /// 終了処理が正常な状態かどうか
        /// </summary>
        public bool Result
        {
            // Read-only; only the worker's completion handler and its catch block set it.
            get { return m_Result; }
        }

        #endregion

        #region private関数
        /// <summary>
        /// フォームのロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmRepositoryCheckOut_Load(object sender, EventArgs e)
        {
            //ボタンを非表示に
            btnOK.Enabled = false;
            //バックグラウンド処理開始
            BackGroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// ファイル取得中はフォームを閉じれない
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmRepositoryCheckOut_FormClosing(object sender, FormClosingEventArgs e)
        {
            // m_DoWork is true from the start of DoWork until RunWorkerCompleted, so the user
            // cannot close the form mid-checkout.
            if (m_DoWork == true)
            {
                MsgBox.Show(this, "データの取得中のため、終了ができません", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }


        /// <summary>
        /// チェックアウトしたデータ全対象のリストを取得する
        /// </summary>
        /// <param name="path">検索するフォルダのパス</param>
        /// <param name="PathList">取得したパスを追加するリスト</param>
        public void GetWorkFileList(string path , List<string> PathList)
        {
            string sSearch = @"*.*";
            // Files are added before subfolders are visited; "*.*" also matches names without a
            // dot.
            string[] files = Directory.GetFiles(path, sSearch);
            foreach (string file in files)
            {
                PathList.Add(file);
            }
            
            string[] dirs = Directory.GetDirectories(path);
            foreach (string dir in dirs)
            {                
                // dir carries no trailing separator here, so GetFileName yields the folder's own
                // name.
                string DirName = System.IO.Path.GetFileName(dir);
                //.svnフォルダは対象外とする
                if (DirName.CompareTo(".svn") != 0)
                {
                    string CommitDir = dir;
                    // The trailing separator makes folder entries match the keys
                    // CopyDirectoryRepository stores in m_TreeTable.
                    if(CommitDir[CommitDir.Length-1] != System.IO.Path.DirectorySeparatorChar)
                    {
                        CommitDir += System.IO.Path.DirectorySeparatorChar;
                    }
                    GetWorkFileList(CommitDir, PathList);
                    // Each folder is added after its contents. For a root holding a.txt and
                    // sub\b.txt this adds root\a.txt, root\sub\b.txt, then root\sub\, and the root
                    // itself is never added.
                    PathList.Add(CommitDir);
                }
            }
        }


        /// <summary>
        /// チェックアウトフォルダを作業用フォルダへ変換
        /// </summary>
        /// <param name="CheckOutPath">チェクアウトのパス</param>
        /// <returns>作業用フォルダのパス</returns>
        public string ChangeCheckOutPathToWorkPath(string CheckOutPath)
        {
            string Path = WorkPath;
            //チェックアウト場所からの相対パスを取得
            Path += CheckOutPath.Substring(this.CheckOutPath.Length);
            return Path;
        }

        /// <summary>
        /// チェックアウトフォルダを作業用フォルダへ変換
        /// </summary>
        /// <param name="CheckOutPathList">チェックアウトのパスのリスト</param>
        /// <returns>作業用フォルダのパスのリスト</returns>
        public void ChangeCheckOutPathToWorkPath(List<string> CheckOutPathList)
        {
            List<string> WorkPathList = new List<string>();

            foreach (string CheckOutPath in CheckOutPathList)
            {
                string Path = ChangeCheckOutPathToWorkPath(CheckOutPath);
                WorkPathList.Add(Path);
            }

            // The list is refilled in place, so a field holding the same list sees the converted
            // paths.
            CheckOutPathList.Clear();
            CheckOutPathList.AddRange(WorkPathList);
        }


        /// <summary>
        /// マージフォルダを作業用フォルダへ変換
        /// </summary>
        /// <param name="MergePath">マージのパス</param>
        /// <returns>作業用フォルダのパス</returns>
        public string ChangeMergePathToWorkPath(string MergePath)
        {
            string FilePath = WorkPath;
            //マージ場所からの相対パスを取得
            FilePath += MergePath.Substring(this.MergePath.Length);
            return FilePath;
        }

        /// <summary>
        /// マージフォルダを作業用フォルダへ変換
        /// </summary>
        /// <param name="MergePathList">マージのパスのリスト</param>
        /// <returns>作業用フォルダのパスのリスト</returns>
        public void ChangeMergePathToWorkPath(List<string> MergePathList)
        {
            List<string> WorkPathList = new List<string>();

            foreach (string CheckOutPath in MergePathList)
            {
                string Path = ChangeMergePathToWorkPath(CheckOutPath);
                WorkPathList.Add(Path);
            }

            MergePathList.Clear();
            MergePathList.AddRange(WorkPathList);
        }

        /// <summary>
        /// ファイルをコピー
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="destName"></param>
        public void CopyFileRepository(string sourceName, string destName)
        {
            try
            {
                //同じパスならコピーしない
                if (sourceName.CompareTo(destName) != 0)
                {
                    // Overwrites an existing destination file.
                    File.Copy(sourceName, destName, true);
                }
            }
            catch
            {
                //エラーがなかったフォルダのデータを取得の一覧にはパスを登録する
                //ファイル名ではない(データの取得でフォルダをクリックしてもエラーはでない)ので、deleteでは除外できない
                return;
            }

            // A failed copy has already returned, so only copied files get an entry. A path
            // already in the table becomes "CheckOut" if BinarySearch finds it in
            // m_CheckOutPathList and "Add" otherwise; a new path becomes "Add". BinarySearch only
            // gives reliable answers on a sorted list.
            if (m_TreeTable.ContainsKey(destName) == true)
            {
                //データの取得で取得したファイル
                if (m_CheckOutPathList.BinarySearch(destName) >= 0)
                {
                    m_TreeTable[destName] = "CheckOut";
                }
                else
                {
                    //自分で作ったファイル
                    m_TreeTable[destName] = "Add";
                }
            }
            else
            {
                //新規追加したデータを取得
                m_TreeTable[destName] = "Add";
            }
        }

        /// <summary>
        /// 指定されたフォルダに指定されたフォルダをコピーする
        /// </summary>
        /// <param name="sourceDirName">コピー元のフォルダのパス</param>
        /// <param name="destDirName">コピー先のフォルダのパス</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool CopyDirectoryRepository(string sourceDirName, string destDirName)
        {
            try
            {
                //作成先のフォルダの作成
                if (!System.IO.Directory.Exists(destDirName))
                {
                    System.IO.Directory.CreateDirectory(destDirName);
                }



                // The separator is appended so that the table key and the child paths built as
                // destDirName + name are well formed; "D:\work" becomes "D:\work\".
                if (destDirName[destDirName.Length - 1]
                        != System.IO.Path.DirectorySeparatorChar)
                    destDirName = destDirName + System.IO.Path.DirectorySeparatorChar;

                // Folders get the same CheckOut-or-Add rule as files in CopyFileRepository.
                if (m_TreeTable.ContainsKey(destDirName) == true)
                {
                    //データの取得で取得したファイル
                    if (m_CheckOutPathList.BinarySearch(destDirName) >= 0)
                    {
                        m_TreeTable[destDirName] = "CheckOut";
                    }
                    else
                    {
                        //自分で作ったフォルダ
                        m_TreeTable[destDirName] = "Add";
                    }
                }
                else
                {
                    //新規追加したデータを取得
                    m_TreeTable[destDirName] = "Add";
                }

                //コピー元のディレクトリにあるファイルをコピー先のディレクトリにコピーする
                string[] files = System.IO.Directory.GetFiles(sourceDirName);
                // A file that fails to copy is skipped inside CopyFileRepository and does not fail
                // the folder.
                foreach (string file in files)
                {
                    //ファイル名の取得
                    string name = System.IO.Path.GetFileName(file);
                    //コピー先のファイル名の作成
                    string dest = destDirName + name;
                    //ファイルのコピー
                    CopyFileRepository(file, dest);
                }

                //コピー元のディレクトリにあるディレクトリについて、再帰的に呼び出す
                string[] dirs = System.IO.Directory.GetDirectories(sourceDirName);
                foreach (string dir in dirs)
                {
                    //ディレクトリの名前を取得
                    string name = System.IO.Path.GetFileName(dir);
                    //".svn"フォルダはスキップ
                    if (name.CompareTo(".svn") != 0)
                    {
                        //コピー先のディレクトリ名の作成
                        string dest = destDirName + name;
                        //フォルダの中のファイルだけを再帰的にコピー
                        if (!CopyDirectoryRepository(dir, dest))
                            return false;
                    }
                }
            }
            catch
            {
                // Errors from creating or listing folders end up here and return false.
                return false;
            }
            return true;
        }

        #region バックグラウンド処理
        /// <summary>
        /// ファイル取得処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackGroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Set first so the form cannot be closed while SharpSvn is working.
                m_DoWork = true;
                FileOutPath = CheckOutPath;
                // Uri converts implicitly to SvnUriTarget; a malformed Url throws here and is
                // rethrown by the catch.
                SvnUriTarget UriSvn = new Uri(Url);
                long CommitRev = 0;

                using (SvnClient Client = new SvnClient())
                {
                    Client.Notify += new EventHandler<SvnNotifyEventArgs>(client_Notify);
                    SvnUpdateResult Result;
                    // Result.Revision is the revision the checkout actually produced, kept in
                    // CommitRev for the comparison and display below.
                    Client.CheckOut(UriSvn, CheckOutPath, out Result);
                    CommitRev = Result.Revision;
                }

                //チェックアウトしたファイルの一覧を作業用フォルダのパスで取得
                GetWorkFileList(CheckOutPath, m_CheckOutPathList);
                // The checkout list is converted to work-folder paths so it can be compared with
                // m_TreeTable keys.
                ChangeCheckOutPathToWorkPath(m_CheckOutPathList);

                //リビジョンを指定して作業中リストにすでにあるなら
                //マージを行う
                if (Revision != -1 && CommitRev != Revision)
                {
                    //作業中にあった場合はマージ
                    //ファイルパス取り出し
                    FileOutPath = MergePath;

                    //先にファイルコピー
                    HelpLib.CopyDirectory(CheckOutPath, MergePath);

                    using (SvnClient Client = new SvnClient())
                    {
                        SvnUriTarget Uri = new Uri(Url);
                        Client.Notify += new EventHandler<SvnNotifyEventArgs>(client_Notify);
                        // Merging the range CommitRev to Revision into the copy at MergePath moves
                        // its content toward Revision; with CommitRev 120 and Revision 100 the
                        // changes are applied in reverse.
                        Client.Merge(MergePath, Uri, 
                            new SvnRevisionRange(CommitRev, this.Revision));
                    }

                    // The merged tree is listed and converted the same way as the checkout tree.
                    GetWorkFileList(MergePath, m_MergePathList);
                    ChangeMergePathToWorkPath(m_MergePathList);

                    //マージしたフォルダコピーする（チェックしあとを使って管理する）
                    //コピーが途中で失敗したら取得の失敗とする
                    if (!CopyDirectoryRepository(MergePath, WorkPath))
                        throw new IOException(WorkPath);

                    //最上位を消す
                    if (m_TreeTable.ContainsKey(WorkPath) == true)
                    {
                        // Removes the root folder's own entry, which CopyDirectoryRepository
                        // recorded; the key matches only when WorkPath already ends with a
                        // separator.
                        m_TreeTable.Remove(WorkPath);
                    }

                    //線型探索用のソートをかける
                    m_CheckOutPathList.Sort();
                    // Both lists are sorted because the BinarySearch calls below assume sorted
                    // order.
                    m_MergePathList.Sort();

                    //履歴情報作成
                    foreach (string Path in m_CheckOutPathList)
                    {
                        //更新してあるファイルはCheckOut
                        m_TreeTable[Path] = "CheckOut";

                        //リビジョンをデータベースで管理しているので
                        //マージで更新されているならCheckOut
                        //マージで変更内容になくなったファイルは消す
                        if(m_MergePathList.BinarySearch(Path) < 0)
                        {
                            // A path in the checkout but not in the merge becomes "Delete" and a
                            // path in both stays "CheckOut"; for example old.txt only in the
                            // checkout is marked Delete, while new.txt only in the merge is marked
                            // Add by the next loop.
                            m_TreeTable[Path] = "Delete";
                        }
                        else
                        {
                            m_TreeTable[Path] = "CheckOut";
                        }
                    }

                    foreach (string Path in m_MergePathList)
                    {
                        //チェックアウトしていないものを新規扱いに
                        if (m_CheckOutPathList.BinarySearch(Path) < 0)
                        {
                            m_TreeTable[Path] = "Add";
                        }
                    }

                    string[] item = {"完了", "バージョン：" + Revision.ToString()};
                    AddCommitListHandler Proc = new AddCommitListHandler(AddCommitList);
                    // Invoke blocks the worker until the UI thread has added the row; this line
                    // shows the requested revision.
                    this.Invoke(Proc, new object[] { item[0], item[1] });
                }
                else
                {
                    //作業用フォルダにコピーする（途中で失敗したら取得の失敗とする）
                    if (!CopyDirectoryRepository(CheckOutPath, WorkPath))
                        throw new IOException(WorkPath);

                    //最上位を消す
                    if (m_TreeTable.ContainsKey(WorkPath) == true)
                    {
                        m_TreeTable.Remove(WorkPath);
                    }

                    //線型探索用のソートをかける
                    m_CheckOutPathList.Sort();

                    foreach (string Path in m_CheckOutPathList)
                    {
                        // Without a merge every checked-out path is marked "CheckOut", replacing
                        // any Add set during the copy.
                        m_TreeTable[Path] = "CheckOut";
                    }


                    // This branch shows the revision the checkout actually produced.
                    string[] item = { "完了", "バージョン：" + CommitRev.ToString() };
                    AddCommitListHandler Proc = new AddCommitListHandler(AddCommitList);
                    this.Invoke(Proc, new object[] { item[0], item[1] });
                }
            }
            catch
            {
                // The exception is passed on, so RunWorkerCompleted sees it in e.Error, keeps
                // m_Result false and closes the form on the UI thread.
                m_DoWork = false;
                m_Result = false;
                throw;
            }
        }

        /// <summary>
        /// ファイル取得処理が終わった後の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackGroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread and clears m_DoWork, so closing is allowed again from here on.
            m_DoWork = false;
            if (e.Error == null)
            {
                // On success the form stays open until the user presses OK, whose DialogResult
                // closes the dialog.
                btnOK.Enabled = true;
                m_Result = true;
                return;
            }

            m_Result = false;
            // On failure the form closes itself and the caller sees Result as false.
            Close();
        }

        /// <summary>
        /// ファイル取得メッセージの受け取り処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void client_Notify(object sender, SvnNotifyEventArgs e)
        {
            string[] item = { "取得中", "" };
            //フォルダパス作成（ここだけ最後に\\が付く）
            if (e.FullPath.Length <= FileOutPath.Length)
            {
                return;
            }

            // Shows the path relative to FileOutPath; with "C:\co" and "C:\co\sub\a.txt" the grid
            // gets "\sub\a.txt".
            item[1] = e.FullPath.Substring(FileOutPath.Length);
            AddCommitListHandler Proc = new AddCommitListHandler(AddCommitList);
            // This handler runs on the worker thread, so the grid is updated through Invoke.
            this.Invoke(Proc, new object[] { item[0], item[1] });
        }

        /// <summary>
        /// メッセージ内容をリストボックスへ追加する関数
        /// </summary>
        /// <param name="strAction"></param>
        /// <param name="strPath"></param>
        private void AddCommitList(string strAction, string strPath)
        {
            string[] item = { strAction, strPath };
            dgvList.Rows.Add(item);

            //最後尾を表示する
            //ただしスクロールバーがついていないと表示されない
            int ListCount = dgvList.RowCount;
            if (ListCount > 0)
            {
                int Index0 = ListCount - 1;
                int Index1 = ListCount - 2;

                // Scrolls to and selects the newest row.
                dgvList.FirstDisplayedScrollingRowIndex = Index0;
                dgvList.CurrentCell = dgvList[0, Index0];

                //一つ前のアクションに済みをつける
                if (Index1 >= 0)
                {
                    // The previous row's last action character is replaced with "済", so "取得中"
                    // becomes "取得済".
                    string Status = dgvList[0, Index1].Value.ToString();
                    Status = Status.Substring(0, Status.Length - 1);
                    Status += "済";
                    dgvList[0, Index1].Value = Status;
                }
            }
        }

        /// <summary>
        /// データグリッドビューでのキー入力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvList_KeyDown(object sender, KeyEventArgs e)
        {
            Keys KeyData = e.KeyCode;

            //Enterキーのみ対象とする
            switch (KeyData)
            {
                case Keys.Enter:
                    //処理中は閉じれない
                    if (m_DoWork == false)
                    {
                        // Enter closes the dialog only after the worker has finished.
                        Close();
                    }
                    break;
            }
        }
        #endregion

        /// <summary>
        /// バックグラウンドスレッドからフォーム操作をするための処理をコールするためのデリゲート
        /// </summary>
        /// <param name="strAction"></param>
        /// <param name="strPath"></param>
        private delegate void AddCommitListHandler(string strAction, string strPath);

        #endregion
    }
}
