/*
 * A dialog that lists the Subversion log of one repository item in a grid and lets the user pick a
 * revision, export the parent folder at that revision into a work folder, then preview, open or
 * compare the file. The caller sets Url, ParentUrl, WorkPathRoot, EditFile and FileName, then
 * calls InitData, which fills the log and decides whether the compare button shows. Selecting a
 * row sets ExportRevision. Each button runs CheckOutFile (CreateWorkPath, then Export), then
 * GetCheckOutFileName to find the file under WorkPath, following renames logged after the chosen
 * revision. Closing the form deletes the work folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using System.IO;
using SharpSvn;
using System.Diagnostics;

namespace iDAM.Tree {
	public class frmRepositoryPropertyFile : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.PictureBox PictureBox;
		private System.Windows.Forms.Button btnPreView;
		private System.Windows.Forms.DataGridViewTextBoxColumn Message;
		private System.Windows.Forms.DataGridViewTextBoxColumn Author;
		private System.Windows.Forms.DataGridViewTextBoxColumn Time;
		private System.Windows.Forms.DataGridViewTextBoxColumn Date;
		private System.Windows.Forms.DataGridViewTextBoxColumn Revision;
		private System.Windows.Forms.DataGridView dgvLog;
		private System.Windows.Forms.ComboBox cmbLogLimit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnShow;
		private System.Windows.Forms.Button btnFileDiff;

		private string m_Url;
		private string m_ParentUrl;
		private string m_WorkPathRoot;
		private string m_WorkPath;
		private string m_EditFile;
		/// <summary>
		/// Revision the buttons export; starts at 1 and is replaced by the revision of the current
		/// grid row.
		/// </summary>
		private long m_ExportRevision;
		/// <summary>
		/// Extensions for which the compare button may be shown.
		/// </summary>
		private List<string> m_FileDiffExtensionList;
		/// <summary>
		/// Full path of the single .exe found in the FileDiff folder beside the assembly; empty
		/// until InitData finds one.
		/// </summary>
		private string m_FileDiffAppName;

		/// <summary>
		/// リソースの後始末処理、管理されるリソースと開放するコードを含むの場合は
		/// true。それ以外は false
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent() {
			this.PictureBox = new System.Windows.Forms.PictureBox();
			this.btnPreView = new System.Windows.Forms.Button();
			this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Author = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Revision = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvLog = new System.Windows.Forms.DataGridView();
			this.cmbLogLimit = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnShow = new System.Windows.Forms.Button();
			this.btnFileDiff = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvLog)).BeginInit();
			this.SuspendLayout();
			// 
			// PictureBox
			// 
			this.PictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PictureBox.Location = new System.Drawing.Point(464, 12);
			this.PictureBox.Name = "PictureBox";
			this.PictureBox.Size = new System.Drawing.Size(98, 98);
			this.PictureBox.TabIndex = 19;
			this.PictureBox.TabStop = false;
			// 
			// btnPreView
			// 
			this.btnPreView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPreView.Location = new System.Drawing.Point(504, 114);
			this.btnPreView.Name = "btnPreView";
			this.btnPreView.Size = new System.Drawing.Size(58, 23);
			this.btnPreView.TabIndex = 3;
			this.btnPreView.Text = "プレビュー";
			this.btnPreView.UseVisualStyleBackColor = true;
			this.btnPreView.Click += new System.EventHandler(this.btnPreView_Click);
			// 
			// Message
			// 
			this.Message.HeaderText = "コメント";
			this.Message.Name = "Message";
			this.Message.ReadOnly = true;
			this.Message.Width = 160;
			// 
			// Author
			// 
			this.Author.HeaderText = "作成者";
			this.Author.Name = "Author";
			this.Author.ReadOnly = true;
			this.Author.Width = 65;
			// 
			// Time
			// 
			this.Time.HeaderText = "時間";
			this.Time.Name = "Time";
			this.Time.ReadOnly = true;
			this.Time.Width = 55;
			// 
			// Date
			// 
			this.Date.HeaderText = "日付け";
			this.Date.Name = "Date";
			this.Date.ReadOnly = true;
			this.Date.Width = 70;
			// 
			// Revision
			// 
			this.Revision.HeaderText = "バージョン";
			this.Revision.Name = "Revision";
			this.Revision.ReadOnly = true;
			this.Revision.Width = 75;
			// 
			// dgvLog
			// 
			this.dgvLog.AllowUserToAddRows = false;
			this.dgvLog.AllowUserToDeleteRows = false;
			this.dgvLog.AllowUserToResizeRows = false;
			this.dgvLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Revision,
            this.Date,
            this.Time,
            this.Author,
            this.Message});
			this.dgvLog.Location = new System.Drawing.Point(12, 12);
			this.dgvLog.MultiSelect = false;
			this.dgvLog.Name = "dgvLog";
			this.dgvLog.ReadOnly = true;
			this.dgvLog.RowHeadersVisible = false;
			this.dgvLog.RowTemplate.Height = 21;
			this.dgvLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvLog.Size = new System.Drawing.Size(446, 171);
			this.dgvLog.TabIndex = 0;
			this.dgvLog.CurrentCellChanged += new System.EventHandler(this.dgvLog_CurrentCellChanged);
			// 
			// cmbLogLimit
			// 
			this.cmbLogLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmbLogLimit.FormattingEnabled = true;
			this.cmbLogLimit.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "50",
            "100",
            "200",
            "300",
            "500",
            "1000"});
			this.cmbLogLimit.Location = new System.Drawing.Point(57, 189);
			this.cmbLogLimit.MaxDropDownItems = 12;
			this.cmbLogLimit.Name = "cmbLogLimit";
			this.cmbLogLimit.Size = new System.Drawing.Size(86, 20);
			this.cmbLogLimit.TabIndex = 2;
			this.cmbLogLimit.SelectedIndexChanged += new System.EventHandler(this.cmbLogLimit_SelectedIndexChanged);
			this.cmbLogLimit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbLogLimit_KeyDown);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 194);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "表示数";
			// 
			// btnShow
			// 
			this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShow.Location = new System.Drawing.Point(504, 137);
			this.btnShow.Name = "btnShow";
			this.btnShow.Size = new System.Drawing.Size(58, 23);
			this.btnShow.TabIndex = 4;
			this.btnShow.Text = "表示";
			this.btnShow.UseVisualStyleBackColor = true;
			this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
			// 
			// btnFileDiff
			// 
			this.btnFileDiff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFileDiff.Location = new System.Drawing.Point(504, 160);
			this.btnFileDiff.Name = "btnFileDiff";
			this.btnFileDiff.Size = new System.Drawing.Size(58, 23);
			this.btnFileDiff.TabIndex = 5;
			this.btnFileDiff.Text = "比較";
			this.btnFileDiff.UseVisualStyleBackColor = true;
			this.btnFileDiff.Click += new System.EventHandler(this.btnFileDiff_Click);
			// 
			// frmRepositoryPropertyFile
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(574, 220);
			this.Controls.Add(this.btnFileDiff);
			this.Controls.Add(this.btnShow);
			this.Controls.Add(this.btnPreView);
			this.Controls.Add(this.PictureBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbLogLimit);
			this.Controls.Add(this.dgvLog);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRepositoryPropertyFile";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "情報";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRepositoryPropertyFile_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvLog)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public frmRepositoryPropertyFile() {
			InitializeComponent();

			m_Url = "";
			m_WorkPath = "";
			m_WorkPathRoot = "";
			m_EditFile = "";
			cmbLogLimit.Text = "20";
			m_ExportRevision = 1;

			m_FileDiffExtensionList = new List<string>();
			m_FileDiffExtensionList.Add(".cpp");
			m_FileDiffExtensionList.Add(".h");
			m_FileDiffExtensionList.Add(".c");
			m_FileDiffExtensionList.Add(".cs");
			m_FileDiffExtensionList.Add(".resx");
			m_FileDiffExtensionList.Add(".rc");
			// Sorting is required because InitData looks up extensions with BinarySearch, which
			// uses the same default string comparer.
			m_FileDiffExtensionList.Sort();

			m_FileDiffAppName = "";
		}

		public string Url {
			get { return m_Url; }
			set { m_Url = value; }
		}

		public string ParentUrl {
			get { return m_ParentUrl; }
			set { m_ParentUrl = value; }
		}

		/// <summary>
		/// The window caption doubles as the file name, used for the extension check and as the
		/// leaf name matched in the log.
		/// </summary>
		public string FileName {
			get { return this.Text; }
			set { this.Text = value; }
		}

		public string WorkPath {
			get { return m_WorkPath; }
			set { m_WorkPath = value; }
		}

		public string WorkPathRoot {
			get { return m_WorkPathRoot; }
			set { m_WorkPathRoot = value; }
		}

		public string EditFile {
			get { return m_EditFile; }
			set { m_EditFile = value; }
		}

		public long ExportRevision {
			get { return m_ExportRevision; }
			set { m_ExportRevision = value; }
		}

		private void frmRepositoryPropertyFile_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
			// Empties and removes the work folder; any failure is swallowed so closing is never
			// blocked.
			try {
				if (Directory.Exists(WorkPath) == true) {
					HelpLib.DeleteDirectory(WorkPath);
					Directory.Delete(WorkPath);
				}
			} catch {
			}
		}

		/// <summary>
		/// Rejects an empty, non-numeric or non-positive count with the same warning, then reloads
		/// the grid from the head down to revision 1, at most that many entries, e.g. "20" gives
		/// the 20 newest.
		/// </summary>
		public void SetRepositoryLog() {
			if (cmbLogLimit.Text.Length == 0) {
				MsgBox.Show(this,
					"表示数が不正です",
					"編集の設定",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning );
				return;
			}
			int limit = 0;
			try {
				limit = int.Parse(cmbLogLimit.Text);
			} catch {
				MsgBox.Show(this,
					"表示数が不正です",
					"編集の設定",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning );
				return;
			}

			if (limit <= 0) {
				MsgBox.Show(this,
					"表示数が不正です",
					"編集の設定",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning );
				return;
			}

			try {
				dgvLog.Rows.Clear();

				using (SvnClient client = new SvnClient()) {
					SvnLogArgs logArgs = new SvnLogArgs();
					logArgs.End = 1;
					logArgs.Limit = limit;
					Uri uri = new Uri(Url);
					string[] row;
					client.Log(uri, logArgs,
						delegate(object sender, SvnLogEventArgs le) {
							// Column order must match the grid: Revision, Date, Time, Author,
							// Message; Convert.ToString turns a null author or message into an
							// empty string.
							row = new string[]{
								le.Revision.ToString(),
								le.Time.ToLocalTime().ToShortDateString(),
								le.Time.ToLocalTime().ToShortTimeString(),
								Convert.ToString(le.Author),
								Convert.ToString(le.LogMessage)
							};
							dgvLog.Rows.Add(row);
						}
					);
				}

				// Making the first cell current fires CurrentCellChanged, so ExportRevision
				// becomes the newest listed revision. A failing log call leaves the grid empty or
				// partly filled without a message.
				if (dgvLog.RowCount != 0) {
					dgvLog.ClearSelection();
					dgvLog.CurrentCell = dgvLog[0, 0];
				}
			} catch {
			}
		}

		public void InitData() {
			SetRepositoryLog();

			// The compare button shows only if EditFile is set, the caption's extension is in the
			// list (case matters, so ".CS" fails), the log has rows, and FileDiff holds exactly
			// one .exe.
			btnFileDiff.Visible = false;
			if (EditFile.Length == 0) {
				return;
			}
			string ext = Path.GetExtension(FileName);
			if (ext.Length == 0) {
				return;
			}
			if (m_FileDiffExtensionList.BinarySearch(ext) < 0) {
				return;
			}
			if (dgvLog.Rows.Count == 0) {
				return;
			}

			string appdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			appdir += "\\FileDiff\\";
			if (!Directory.Exists(appdir)) {
				return;
			}
			string ptn = "*.exe";
			string[] files = Directory.GetFiles(appdir, ptn);
			if (files.Length != 1) {
				return;
			}

			m_FileDiffAppName = files[0];
			if (!File.Exists(m_FileDiffAppName)) {
				return;
			}

			btnFileDiff.Visible = true;
		}
		
		void cmbLogLimit_SelectedIndexChanged(object sender, EventArgs e) {
			SetRepositoryLog();
		}

		void cmbLogLimit_KeyDown(object sender, KeyEventArgs e) {
			// Enter applies a typed count without choosing a list item.
			if (e.KeyCode == Keys.Return) {
				SetRepositoryLog();
			}
		}

		void dgvLog_CurrentCellChanged(object sender, EventArgs e) {
			if (dgvLog.CurrentCell == null) {
				return;
			}
			DataGridViewRow drow = dgvLog.Rows[dgvLog.CurrentCell.RowIndex];
			// Under Mono a row being added is already current before its values are set.
			string revision = Convert.ToString(drow.Cells[0].Value);
			if (revision.Length == 0) {
				return;
			}
			// Column 0 of the current row holds the revision number.
			ExportRevision = int.Parse(revision);
		}

		/// <summary>
		/// Uses WorkPathRoot when it exists, adding a trailing separator, otherwise the temp folder
		/// plus "iDAM". The work folder is its "Property" subfolder, e.g. root "C:\w" gives
		/// "C:\w\Property\"; an existing one is emptied. Returns false on any failure.
		/// </summary>
		public bool CreateWorkPath() {
			try {
				string wpath;
				if (Directory.Exists(WorkPathRoot) != false) {
					wpath = WorkPathRoot;
					if (wpath[wpath.Length - 1] != Path.DirectorySeparatorChar) {
						wpath += Path.DirectorySeparatorChar;
					}
				} else {
					wpath = Path.GetTempPath();
					wpath += "iDAM";
					wpath += Path.DirectorySeparatorChar;
				}
				if (!Directory.Exists(wpath)) {
					Directory.CreateDirectory(wpath);
				}
				if (!Directory.Exists(wpath)) {
					return false;
				}
				WorkPath = wpath + "Property" + Path.DirectorySeparatorChar;

				if (!Directory.Exists(WorkPath)) {
					Directory.CreateDirectory(WorkPath);
				} else if (!HelpLib.DeleteDirectory(WorkPath)) {
					return false;
				}
			} catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns false with a warning if the work folder cannot be prepared, silently if the log
		/// is empty, and with a warning if the export throws.
		/// </summary>
		bool CheckOutFile() {
			if (!CreateWorkPath()) {
				MsgBox.Show(this,
					"作業フォルダが他のソフトで使用されています",
					this.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return false;
			}

			try {
				if (dgvLog.Rows.Count == 0) {
					return false;
				}
				// The parent folder is exported, so the file lands in WorkPath under its name at
				// that revision.
				Export(ParentUrl, WorkPath, ExportRevision);
			} catch {
				MsgBox.Show(this,
					"出力ができません",
					this.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Writes the files of url at revision into path, without .svn folders.
		/// </summary>
		public static void Export(string url, string path, long revision) {
			using (SvnClient client = new SvnClient()) {
				SvnUriTarget target = new SvnUriTarget(new Uri(url));
				SvnUpdateResult result;
				client.CheckOut(target, path, out result);
				// The checkout lands on the head revision, so a merge of the range from head
				// back to revision rolls the working copy back to the selected revision.
				if (result.Revision != revision) {
					client.Merge(path, target, new SvnRevisionRange(result.Revision, revision));
				}
				// Removes version-control metadata so only the exported files stay in path.
				HelpLib.DeleteSVNFile(path);
			}
		}

		/// <summary>
		/// Walks the log of Url, newest first and within the combo's limit, and for each entry
		/// newer than ExportRevision looks for a copied path whose last segment equals the current
		/// name, taking the copy source's last segment. Later entries compare against the new name,
		/// so chained renames are followed. E.g. ExportRevision 5 and r8 renaming a.txt to b.txt
		/// turns "b.txt" into WorkPath + "a.txt". Returns "" if the limit is unparsable or the log
		/// call throws.
		/// </summary>
		public string GetCheckOutFileName() {
			try {
				string fname = FileName;
				int limit = 0;
				try {
					limit = int.Parse(cmbLogLimit.Text);
				} catch {
					return "";
				}
				using (SvnClient client = new SvnClient()) {
					SvnLogArgs logArgs = new SvnLogArgs();
					logArgs.End = 1;
					logArgs.Limit = limit;
					Uri uri = new Uri(Url);
					client.Log(uri, logArgs,
						delegate(object sender, SvnLogEventArgs le) {
							if (le.Revision > ExportRevision) {
								for (int idx = 0; idx < le.ChangedPaths.Count; ++idx) {
									if (le.ChangedPaths[idx].CopyFromPath != null &&
										le.ChangedPaths[idx].CopyFromPath.Length != 0) {
										string pathtmp = le.ChangedPaths[idx].Path;
										string[] lfnames = pathtmp.Split('/');
										if (lfnames.Length != 0 && fname.CompareTo(lfnames[lfnames.Length - 1]) == 0) {
											string fnametmp = le.ChangedPaths[idx].CopyFromPath;
											string[] fnames = fnametmp.Split('/');
											if (fnames.Length != 0) {
												fname = fnames[fnames.Length - 1];
												// Leaves only this entry's callback; older entries
												// are still examined.
												return;
											}
										}
									}
								}
							}
						});
				}
				return WorkPath + fname;
			} catch {
			}
			return "";
		}

		void btnPreView_Click(object sender, EventArgs e) {
			ThumbnailCreator tc = new ThumbnailCreator();
			string fullname;
			// When the export fails, the locally edited file is previewed instead.
			if (CheckOutFile()) {
				fullname = GetCheckOutFileName();
			} else {
				fullname = EditFile;
			}
			Image img = null;
			if (PictureBox.Image != null) {
				img = PictureBox.Image;
				// Detached before disposal so the control never paints a disposed image.
				PictureBox.Image = null;
				img.Dispose();
			}
			try {
				if (File.Exists(fullname)) {
					PictureBox.Image = tc.GetThumbnail(fullname);
				}
			} catch {
				PictureBox.Image = null;
			}
			// One warning covers a missing file, a failed thumbnail and a null result.
			if (PictureBox.Image == null) {
				MsgBox.Show(this, 
					"プレビューが表示できません",
					this.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning
				);
			}
		}

		void btnShow_Click(object sender, EventArgs e) {
			string fullname;
			if (CheckOutFile()) {
				fullname = GetCheckOutFileName();
			} else {
				fullname = EditFile;
			}
			try {
				ProcessStartInfo psi = new ProcessStartInfo();
				// Shell execution opens the file with its associated program.
				psi.FileName = fullname;
				psi.UseShellExecute = true;
				Process p = Process.Start(psi);
				// Disposing the Process object releases only its handle; the launched program
				// keeps running.
				if (p != null) {
					p.Dispose();
				}
			} catch {
				MsgBox.Show(this,
					"起動ができません",
					this.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning
				);
			}
			
		}

		void btnFileDiff_Click(object sender, EventArgs e) {
			if (!CheckOutFile()) {
				return;
			}
			string fullname1 = GetCheckOutFileName();
			string fullname2 = EditFile;
			string cmd = "";
			// Builds two quoted arguments, exported file first and edited file second, e.g.
			// "C:\w\Property\a.cs" "D:\edit\a.cs".
			cmd += '\"';
			cmd += fullname1;
			cmd += '\"';
			cmd += ' ';
			cmd += '\"';
			cmd += fullname2;
			cmd += '\"';
			try {
				ProcessStartInfo psi = new ProcessStartInfo();
				psi.FileName = m_FileDiffAppName;
				psi.Arguments = cmd;
				psi.UseShellExecute = true;
				Process p = Process.Start(psi);
				if (p != null) {
					p.Dispose();
				}
			} catch {
				MsgBox.Show(this,
					"起動ができません",
					this.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning
				);
			}
		}
	}
}
