/*
 * Shows repository information with the edit-setting form's layout, relabelling label2 as history
 * and using the window title as the name. Folder information uses the same form unchanged.
 */
namespace iDAM.Tree
{
    /// <summary>
    /// データ置き場の情報（履歴の表示は取得の設定と同じ）
    /// </summary>
    public class frmRepositoryPropertyRoot : frmRepositoryEditSetting
    {
        public frmRepositoryPropertyRoot()
        {
            label2.Text = "履歴";
            Name = "frmRepositoryPropertyRoot";
        }

        /// <summary>
        /// 名前（ウィンドウのタイトル）
        /// </summary>
        public string DirectoryName
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
    }

    /// <summary>
    /// フォルダの情報（データ置き場の情報と同じ表示）
    /// </summary>
    public class frmRepositoryPropertyDirectory : frmRepositoryPropertyRoot
    {
    }
}
