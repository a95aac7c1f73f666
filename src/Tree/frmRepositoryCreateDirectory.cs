/*
 * Dialog that asks for a new folder name and refuses to close with OK while the name is empty.
 */
using System.Windows.Forms;

namespace iDAM.Tree
{
    /// <summary>
    /// 新しいフォルダの作成
    /// </summary>
    public partial class frmRepositoryCreateDirectory : Form
    {
        public frmRepositoryCreateDirectory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォルダ名
        /// </summary>
        public string DirectoryName
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }

        /// <summary>
        /// フォルダ名が空のときはOKで閉じない
        /// </summary>
        private void frmRepositoryCreateDirectory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // btnOK sets DialogResult to OK before closing, so Cancel and the close box skip this
            // check. Only length is tested, so a name of spaces passes.
            if ((DialogResult == DialogResult.OK) && (DirectoryName.Length == 0))
            {
                MsgBox.Show(this, "フォルダ名を入力してください", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Cancelling the close keeps the modal dialog open for another try.
                e.Cancel = true;
            }
        }
    }
}
