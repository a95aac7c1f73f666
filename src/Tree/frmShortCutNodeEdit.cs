/*
 * Adds a path or URL box to the folder editor. The name is kept in the folder editor's
 * DirectoryName, and the path is read and written straight from the text box without any check.
 */
namespace iDAM.Tree
{
    /// <summary>
    /// ショートカットの追加・編集（名前と画像はフォルダと同じ）
    /// </summary>
    public partial class frmShortCutNodeEdit : frmDirectoryNodeEdit
    {
        public frmShortCutNodeEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ショートカット名
        /// </summary>
        public string ShortCutName
        {
            get { return DirectoryName; }
            set { DirectoryName = value; }
        }

        /// <summary>
        /// ファイルのパスまたはURL
        /// </summary>
        public string ShortCutPath
        {
            get { return txtPath.Text; }
            set { txtPath.Text = value; }
        }
    }
}
