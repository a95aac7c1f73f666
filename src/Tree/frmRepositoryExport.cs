/*
 * Export dialog built on the repository settings form: on OK it asks for a target folder and
 * exports the chosen revision of Url there. Closing is stopped when no folder is picked or the
 * export fails, so the user can retry or cancel.
 */
using System;
using System.Windows.Forms;

namespace iDAM.Tree
{
    /// <summary>
    /// データ出力：選んだバージョンのファイルを選んだフォルダへ出力する
    /// </summary>
    public class frmRepositoryExport : frmRepositoryEditSetting
    {
        public frmRepositoryExport()
        {
            // Retitles the inherited controls for export.
            label2.Text = "出力するバージョンを選択してください";
            Name = "frmRepositoryExport";
            Text = "データ出力";
        }

        /// <summary>
        /// OKのときは出力先を選んで出力する。出力しなかったときは閉じない
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Any other result closes without exporting.
            if (DialogResult == DialogResult.OK)
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = "出力先のフォルダを選択してください";
                // Cancelling the folder picker returns to this dialog rather than closing it.
                if (fbd.ShowDialog(this) != DialogResult.OK)
                {
                    e.Cancel = true;
                }
                else
                {
                    try
                    {
                        // Any exception from the export is reported and keeps the dialog open.
                        frmRepositoryPropertyFile.Export(Url, fbd.SelectedPath, CheckOutRevision);
                    }
                    catch
                    {
                        MsgBox.Show(this, "出力ができません", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                }
                // Reached on every path except an uncaught exception from the folder picker.
                fbd.Dispose();
            }
            // The base call comes last, so FormClosing handlers already see any e.Cancel set here.
            base.OnFormClosing(e);
        }
    }
}
