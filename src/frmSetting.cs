/*
 * Edits a SettingData object. The caller sets Data, calls SetDialogSettingData before showing the
 * form, and calls GetDialogSettingData after OK. The form calls neither method itself.
 */
using System.Windows.Forms;

namespace iDAM
{
    /// <summary>
    /// 設定
    /// </summary>
    public partial class frmSetting : Form
    {
        /// <summary>
        /// 設定データ
        /// </summary>
        private SettingData m_Data;

        public frmSetting()
        {
            InitializeComponent();
            // A default object, so the form works even when the caller never sets Data.
            m_Data = new SettingData();
        }

        /// <summary>
        /// 設定データ
        /// </summary>
        public SettingData Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        /// <summary>
        /// 設定データを画面に表示する
        /// </summary>
        public void SetDialogSettingData()
        {
            txtWorkPath.Text = m_Data.WorkPath;
            chkDeleteMessage.Checked = m_Data.DeleteMessageFlg;
        }

        /// <summary>
        /// 画面の内容を設定データに戻す
        /// </summary>
        public void GetDialogSettingData()
        {
            // Writes into the same object passed in through Data, so the caller sees the changes
            // without reading Data again. Without this call, Cancel leaves the object unchanged.
            m_Data.WorkPath = txtWorkPath.Text;
            m_Data.DeleteMessageFlg = chkDeleteMessage.Checked;
        }
    }
}
