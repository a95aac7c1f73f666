/*
 * Dialog that collects a multi-line comment when data is saved.
 */
using System.Windows.Forms;

namespace iDAM.Tree
{
    /// <summary>
    /// 保存時のコメント入力
    /// </summary>
    public partial class frmRepositoryCommitMessage : Form
    {
        public frmRepositoryCommitMessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コメント
        /// </summary>
        public string CommitMessage
        {
            // Enter inserts a new line because AcceptsReturn is set and the form has no
            // AcceptButton.
            get { return txtMessage.Text; }
            set { txtMessage.Text = value; }
        }
    }
}
