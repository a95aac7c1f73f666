using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SharpSvn;

namespace iDAM.Tree
{
	/// <summary>
	/// リポジトリコミットフォーム
	/// </summary>
	public partial class frmRepositoryCommit : Form
	{
		/// <summary>コミットリスト</summary>
		private List<string> m_CommitPathList;
		/// <summary>コミットメッセージ</summary>
		private string m_CommitMessage;
		/// <summary>チェックアウトパス名</summary>
		private string m_CheckOutPath;
		/// <summary>処理状況</summary>
		private bool m_DoWork;
		/// <summary>結果</summary>
		private bool m_Result;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public frmRepositoryCommit()
		{
			InitializeComponent();
			m_DoWork = false;	// 処理状況
			m_CommitPathList = new List<string>();

		}

		/// <summary>
		/// プロパティ：コミットリスト
		/// </summary>
		public List<string> CommitPathList
		{
			set { m_CommitPathList = value; }
			get { return m_CommitPathList; }
		}

		/// <summary>
		/// プロパティ：コミットメッセージ
		/// </summary>
		public string CommitMessage
		{
			get { return m_CommitMessage; }
			set { m_CommitMessage = value; }
		}

		/// <summary>
		/// プロパティ：チェックアウトパス名
		/// </summary>
		public string CheckOutPath
		{
			get { return m_CheckOutPath; }
			set { m_CheckOutPath = value; }
		}

		/// <summary>
		/// プロパティ：結果
		/// </summary>
		public bool Result
		{
			get { return m_Result; }
		}

		/// <summary>
		/// フォームの起動
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmRepositoryCommit_Load(object sender, EventArgs e)
		{
			btnOK.Enabled = false;
			// The commit starts as soon as the form loads, and OK stays disabled until
			// RunWorkerCompleted reports success, so the dialog can only be dismissed with OK
			// after a successful commit.
			BackGroundWorker.RunWorkerAsync();
		}

		/// <summary>
		/// フォームを閉じる前に
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmRepositoryCommit_FormClosing(object sender, FormClosingEventArgs e)
		{
			// m_DoWork is true from the start of DoWork until RunWorkerCompleted or the catch
			// block resets it; while it is set, every close attempt is cancelled, including the
			// one from the Enter key.
			if (m_DoWork == true)
			{
				// 実行中は終了できない
				MsgBox.Show(this, "データの保存中のため、終了ができません",
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
		}

		/// <summary>
		/// バックグラウンド：実行
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BackGroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// 実行中
				m_DoWork = true;

				// コミットする
				using (SvnClient client = new SvnClient())
				{
					// コミットのオプション設定
					SvnCommitArgs opt = new SvnCommitArgs();
					opt.LogMessage = CommitMessage;	// コミットメッセージ
					client.Notify += new EventHandler<SvnNotifyEventArgs>(client_Notify);
					client.Committing += new EventHandler<SvnCommittingEventArgs>(client_Committing);

					// コミットの実行
					SvnCommitResult result;
					// The notify and committing handlers are attached before this call because
					// Commit blocks the worker thread and raises them while it runs.
					client.Commit(CommitPathList, opt, out result);

					string[] strMessage = new string[2];
					strMessage[0] = "完了";
					strMessage[1] = "バージョン：" + result.Revision;
					AddCommitListHandler AddCommitList = new AddCommitListHandler(this.AddCommitList);
					// Invoke marshals the row update onto the UI thread, because the grid must not
					// be touched from the worker thread.
					Invoke(AddCommitList, new object[] { strMessage[0], strMessage[1] });
				}
			}
			catch
			{
				// 実行終了
				m_DoWork = false;
				m_Result = false;
				// The exception is passed on, so RunWorkerCompleted sees it in e.Error, keeps
				// m_Result false and closes the form on the UI thread.
				throw;
			}
		}

		/// <summary>
		/// バックグラウンド：終了
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BackGroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// 実行終了
			m_DoWork = false;

			if (e.Error == null)
			{
				// 正常終了
				btnOK.Enabled = true;
				m_Result = true;
			}
			else
			{
				// 強制終了
				Close();
			}
		}

		/// <summary>
		/// コミットイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void client_Committing(object sender, SvnCommittingEventArgs e)
		{
		}

		/// <summary>
		/// コミットイベント：通知
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void client_Notify(object sender, SvnNotifyEventArgs e)
		{
			// 通知
			string[] strMessage = new string[2];
			switch (e.Action)
			{
				case SvnNotifyAction.CommitAdded:
					strMessage[0] = "追加中";
					break;
				case SvnNotifyAction.CommitDeleted:
					strMessage[0] = "削除中";
					break;
				case SvnNotifyAction.CommitModified:
					strMessage[0] = "修正中";
					break;
				case SvnNotifyAction.CommitReplaced:
					strMessage[0] = "置き換え中";
					break;
				default:
					strMessage[0] = "修正内容を送信中";
					break;
			}
			// Only paths longer than the checkout path get a row. The checkout path itself, or a
			// shorter or empty path, gives no relative part, so nothing is shown.
			if (e.FullPath.Length > CheckOutPath.Length)
			{
				// 相対パスに変更
				strMessage[1] = e.FullPath.Substring(CheckOutPath.Length);
			}
			else
			{
				return;	// 表示しない
			}

			// 一覧リストに追加
			AddCommitListHandler AddCommitList = new AddCommitListHandler(this.AddCommitList);
			Invoke(AddCommitList, new object[] { strMessage[0], strMessage[1] });
		}

		/// <summary>
		/// デリゲート
		/// </summary>
		/// <param name="strAction"></param>
		/// <param name="strPath"></param>
		private delegate void AddCommitListHandler(string strAction, string strPath);

		/// <summary>
		/// 一覧リストに追加
		/// </summary>
		private void AddCommitList(string strAction, string strPath)
		{
			string[] strWork = new string[2];
			strWork[0] = strAction;
			strWork[1] = strPath;
			dgvList.Rows.Add(strWork);

			// 現在のカーソル
			if (dgvList.RowCount > 0)
			{
				int iRow = dgvList.RowCount - 1;
				int iOldRow = dgvList.RowCount - 2;

				// 表示位置等変更
				dgvList.FirstDisplayedScrollingRowIndex = iRow;
				dgvList.CurrentCell = dgvList[0, iRow];
				if (iOldRow >= 0)
				{
					string strData = dgvList[0, iOldRow].Value.ToString();	// 一つ前
					// Each new row marks the previous one finished by swapping its last character
					// for "済", so "追加中" becomes "追加済". This relies on every action text ending in
					// "中", which "完了" and "修正内容を送信中" follow only partly.
					strData = strData.Substring(0, strData.Length - 1);	// "中"をなくす
					strData = strData + "済";
					dgvList[0, iOldRow].Value = strData;
				}
			}
		}

		/// <summary>
		/// フォーム上でのキー押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvList_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					// Enter closes the form only when no commit is running.
					if (m_DoWork == false)
					{
						Close();
					}
					break;
			}
		}
	}
}
