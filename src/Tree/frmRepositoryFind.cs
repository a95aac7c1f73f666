/*
 * Searches for a name among the Subversion repositories in the tree and the working folders, and
 * lists every match in dgvList. Names match case-insensitively, and files and folders both count.
 * btnFind_Click checks the input and clears the grid. It then runs FindRepository, which walks the
 * tree and hands each root repository node to FindRepositoryPath. FindRepositoryPath lists the
 * server folder by folder. Last, FindWorkPath walks each edit folder's Work subfolder on disk.
 * Nodes must be set before the button is pressed, and rows from both searches build up in the same
 * grid.
 */
using System;
using System.IO;
using System.Windows.Forms;

using SharpSvn;

namespace iDAM.Tree
{
    /// <summary>
    /// データ置き場の検索：名前が同じファイル・フォルダを各データ置き場と作業フォルダから探す
    /// </summary>
    public partial class frmRepositoryFind : Form
    {
        private TreeNodeCollection m_Nodes;
        private string m_WorkPath;

        public frmRepositoryFind()
        {
            InitializeComponent();
            // Starts empty, and an empty path never exists, so the search uses the temp folder
            // unless a caller sets WorkPath.
            m_WorkPath = "";
        }

        /// <summary>
        /// ツリーのノード
        /// </summary>
        public TreeNodeCollection Nodes
        {
            get { return m_Nodes; }
            set { m_Nodes = value; }
        }

        /// <summary>
        /// 作業用フォルダ（設定）
        /// </summary>
        public string WorkPath
        {
            get { return m_WorkPath; }
            set { m_WorkPath = value; }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            string name = txtName.Text;
            // With no name entered, nothing is searched and the previous results stay in the grid.
            if (name.Length == 0)
            {
                MsgBox.Show(this, "ファイル名またはフォルダ名を入力してください", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The grid is cleared once, before both searches, so repository and working-folder
            // matches appear together.
            dgvList.Rows.Clear();
            FindRepository(m_Nodes, name);

            // 編集中のデータは RepositoryEdit.CreateCheckOutPath と同じ場所の "編集番号\Work" にある
            string root = m_WorkPath;
            if (!Directory.Exists(root))
            {
                // GetTempPath ends with a separator, so a temp path of "C:\Temp\" gives
                // "C:\Temp\iDAM".
                root = Path.GetTempPath() + "iDAM";
            }
            if (!Directory.Exists(root))
            {
                return;
            }
            // Only the Work subfolder of each edit folder is searched, and edit folders without
            // one are skipped.
            foreach (string editPath in Directory.GetDirectories(root))
            {
                string work = Path.Combine(editPath, "Work");
                if (Directory.Exists(work))
                {
                    FindWorkPath(work, name);
                }
            }
        }

        /// <summary>
        /// ツリーの中のデータ置き場を探す
        /// </summary>
        private void FindRepository(TreeNodeCollection nodes, string name)
        {
            foreach (TreeNode node in nodes)
            {
                // Every node's Tag is cast to TreeNodeInfo, so a node with another Tag or none
                // fails here.
                TreeNodeInfo info = (TreeNodeInfo)node.Tag;
                // A root repository is searched on the server instead of through its tree
                // children, and every other node only has its children walked.
                if ((info.NodeType == NodeType.Repository) && (info.RepositoryType == RepositoryType.Root))
                {
                    try
                    {
                        FindRepositoryPath(info.Name, info.Url, "", name);
                    }
                    catch
                    {
                        // A repository that cannot be listed shows a warning, and the search goes
                        // on with the next node, keeping rows already added from it.
                        MsgBox.Show(this, info.Name + " の一覧の取得できません", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    FindRepository(node.Nodes, name);
                }
            }
        }

        /// <summary>
        /// データ置き場のフォルダの中を探す
        /// </summary>
        private void FindRepositoryPath(string repositoryName, string url, string path, string name)
        {
            using (SvnClient client = new SvnClient())
            {
                client.List(new Uri(url), delegate (object sender, SvnListEventArgs le)
                {
                    // The listing reports the listed folder itself. Skipping it stops a folder
                    // from matching itself and stops the recursion below from listing the same
                    // folder forever.
                    if (le.BaseUri.Equals(le.EntryUri))
                    {
                        return;
                    }
                    // path starts empty, so a top-level "doc" becomes "/doc" and a file inside it
                    // becomes "/doc/a.txt".
                    string childPath = path + "/" + le.Name;
                    if (string.Compare(le.Name, name, true) == 0)
                    {
                        dgvList.Rows.Add(new string[] { repositoryName, childPath });
                    }
                    if (le.Entry.NodeKind == SvnNodeKind.Directory)
                    {
                        // This runs inside the parent's list callback with its own client, so the
                        // search goes depth-first and a matching folder is still descended.
                        FindRepositoryPath(repositoryName, url + "/" + le.Name, childPath, name);
                    }
                });
            }
        }

        /// <summary>
        /// 作業フォルダの中を探す
        /// </summary>
        private void FindWorkPath(string path, string name)
        {
            foreach (string entry in Directory.GetFileSystemEntries(path))
            {
                // Only the last path part is compared, but the full path is shown.
                if (string.Compare(Path.GetFileName(entry), name, true) == 0)
                {
                    dgvList.Rows.Add(new string[] { "作業フォルダ", entry });
                }
                if (Directory.Exists(entry))
                {
                    FindWorkPath(entry, name);
                }
            }
        }
    }
}
