/*
 * Reuses the shortcut editor for a repository node. It relabels the path box as URL and maps the
 * name and URL onto the shortcut properties. It also refuses to close with OK while the URL is
 * empty.
 */
using System.Windows.Forms;

namespace iDAM.Tree
{
    /// <summary>
    /// データ置き場の追加・編集（ショートカットのパスの代わりにURL）
    /// </summary>
    public class frmRepositoryNodeEdit : frmShortCutNodeEdit
    {
        public frmRepositoryNodeEdit()
        {
            lblPath.Text = "URL";
            Name = "frmRepositoryNodeEdit";
            Text = "データ置き場";
        }

        /// <summary>
        /// データ置き場名
        /// </summary>
        public string RepositoryName
        {
            get { return ShortCutName; }
            set { ShortCutName = value; }
        }

        /// <summary>
        /// データ置き場のURL
        /// </summary>
        public string RepositoryPath
        {
            get { return ShortCutPath; }
            set { ShortCutPath = value; }
        }

        /// <summary>
        /// URLが空のときはOKで閉じない
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only an OK close is checked, so Cancel or the close box closes even when the URL is
            // empty. A URL made only of spaces passes.
            if ((DialogResult == DialogResult.OK) && (RepositoryPath.Length == 0))
            {
                MsgBox.Show(this, "URLを入力してください", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
            // The base call comes after setting Cancel, so FormClosing handlers already see the
            // cancelled close.
            base.OnFormClosing(e);
        }
    }
}
