/*
 * Dialog that lists the Subversion log of the URL the caller sets in Url and lets the user pick
 * the revision to fetch. SetRepositoryLog checks the count typed or chosen in cmbLogLimit, clears
 * the grid, and adds one row per log entry. It then makes the first row current, which fires
 * dgvLog_CurrentCellChanged. That handler copies the current row's revision into CheckOutRevision,
 * so the property always follows the grid selection. Changing the count, either from the list or
 * by pressing Enter, reloads the log.
 */
using System;
using System.Windows.Forms;

using SharpSvn;
using System.IO;

namespace iDAM.Tree
{
    public partial class frmRepositoryEditSetting : Form
    {
        private string m_Url;//svn:checkout元のURL
        /// <summary>
        /// Starts at 1 and afterwards takes the revision of whichever grid row becomes current.
        /// </summary>
        private Int64 m_CheckOutRevision;//svn:checkout revision
//--------------------------------------------------------------------------------------
// コンストラクター
//--------------------------------------------------------------------------------------
        public frmRepositoryEditSetting()
        {
            InitializeComponent();

            m_Url = "";
            m_CheckOutRevision = 1;			//checkout revision
            cmbLogLimit.Text = "20"; //取得する履歴の数のデフォルトは20
        }
//--------------------------------------------------------------------------------------
// URL
//--------------------------------------------------------------------------------------
        public String Url
        {
            get
            {
                return (this.m_Url);
            }
            set
            {
                m_Url = value;
            }
        }
//--------------------------------------------------------------------------------------
// svn:checkout revision
//--------------------------------------------------------------------------------------
        public Int64 CheckOutRevision
        {
            get
            {
                return (this.m_CheckOutRevision);
            }
            set
            {
                m_CheckOutRevision = value;
            }
        }
//--------------------------------------------------------------------------------------
//svn:checkout後のログを取得
//--------------------------------------------------------------------------------------
        public Boolean SetRepositoryLog(){
            Int32 i;
        //chek
            if(cmbLogLimit.Text.Length==0){
                MsgBox.Show(this, "表示数が不正です", "取得の設定", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            i = 0;
            try
            {
                i = Int32.Parse(cmbLogLimit.Text); 
            }
            catch 
            {
                MsgBox.Show(this, "表示数が不正です", "取得の設定", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (i <= 0)
            {
                MsgBox.Show(this, "表示数が不正です", "取得の設定", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            try{
                // The grid is cleared first, so it stays empty when the log call fails.
                dgvLog.Rows.Clear();
                using (SvnClient svnClient = new SvnClient())
                {
                    SvnLogArgs logArgs = new SvnLogArgs();

                    // The log runs down to revision 1, and Limit caps how many entries are
                    // delivered, for example 20 with the default count.
                    logArgs.End = 1;//svn:checkout revision
                    logArgs.Limit = i;

                    // Url must hold an absolute URL; an empty or relative string makes the Uri
                    // constructor throw, which the catch below turns into false.
                    Uri pathOrUri = new Uri(Url);
                    // The callback runs once for each log entry, and Convert.ToString turns a
                    // missing author or message into an empty cell.
                    svnClient.Log(pathOrUri, logArgs, (object sender, SvnLogEventArgs le) =>
                    {
                        dgvLog.Rows.Add( new string[]{
                            le.Revision.ToString(), 
                            le.Time.ToLocalTime().ToShortDateString(),
                            le.Time.ToLocalTime().ToShortTimeString(), 
                            Convert.ToString(le.Author), 
                            Convert.ToString(le.LogMessage)
                            });

                    });
                }

                // A log with no entries counts as failure, so callers can tell that nothing was
                // listed.
                if(dgvLog.RowCount == 0)
                {
                    return(false);
                }

                dgvLog.ClearSelection();
                // Making the first row current fires dgvLog_CurrentCellChanged, which sets
                // CheckOutRevision to that row's revision.
                dgvLog.CurrentCell = dgvLog[0, 0];
            }
            catch
            {
                return false;
            }

            return true;

        }

//--------------------------------------------------------------------------------------
//表示数の変更（ドロップダウンリスト）
//--------------------------------------------------------------------------------------
        private void cmbLogLimit_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetRepositoryLog();
        }
//--------------------------------------------------------------------------------------
//表示数の変更（エンター入力）
//--------------------------------------------------------------------------------------
        private void cmbLogLimit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SetRepositoryLog();
            }
        }

        private void dgvLog_CurrentCellChanged(object sender, EventArgs e)
        {
            String strRevision;
            // CurrentCell is null while the grid is empty or cleared, and the handler then leaves
            // CheckOutRevision unchanged.
            if(dgvLog.CurrentCell == null) return ; 

            DataGridViewRow Row = dgvLog.Rows[dgvLog.CurrentCell.RowIndex];
            // Under Mono a row being added is already current before its values are set.
            strRevision = Convert.ToString(Row.Cells[0].Value);

            // Convert.ToString yields an empty string for a null cell value, and such a row is
            // skipped until its values arrive.
            if(strRevision.Length == 0)return;

            CheckOutRevision = Int32.Parse( strRevision );
        }

//End of File -------------------------------------------------------------------------
    }
}
