/*
 * Main window of the tool: it loads the tree data and window settings at start-up, saves them on
 * close, and passes every menu, toolbar, context-menu, key and drag event to the TreeViewEx
 * control. All click handlers read the clicked item's Tag string and switch on it, so each Tag set
 * on the form must match a case label exactly; an unmatched Tag falls to default and does nothing.
 * A right click on a node first selects it, then picks one of five context menus from the node's
 * type and repository mode, so the menu actions always work on that clicked node. Repository
 * editing state lives inside the tree control. The form asks it (IsRepositoryEdit) before closing,
 * before New or Open, and when a drag enters. The license check decides whether the tree, the
 * toolbar and the file and search menu items can be used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using iDAM.Tree;

using SharpSvn;

namespace iDAM
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// The single settings object shared by all handlers. WorkPath and DeleteMessageFlg are
        /// read at click time, so values saved from the settings dialog take effect on the next
        /// action without a restart.
        /// </summary>
        SettingData m_SettingData = new SettingData();

        public frmMain()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it sets Visible and Enabled on
            // designer-created controls. The returned flag is not needed here; only the UI state
            // matters.
            CheckLicense();
        }

        /// <summary>
        /// Settings must be read before the size and location are applied, because those come from
        /// m_SettingData. The tree is loaded with the no-argument ReadData, and its repository data
        /// is refreshed right after.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            m_SettingData.Read();
            TreeView.ReadData();
            TreeView.UpdateTreeRepositoryData();
            Size = new Size(m_SettingData.FormWidth, m_SettingData.FormHeight);
            DesktopLocation = new Point(m_SettingData.FormLocationX, m_SettingData.FormLocationY);
        }

        /// <summary>
        /// Reached only when FormClosing did not cancel. It writes the tree first and then stores
        /// the window bounds into the settings before writing them, so the next Load restores the
        /// same size and place.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            TreeView.WriteData();
            // A minimized window keeps the size and place it will be restored to.
            Rectangle bounds = (WindowState == FormWindowState.Minimized) ? RestoreBounds : new Rectangle(DesktopLocation, Size);
            m_SettingData.FormWidth = bounds.Width;
            m_SettingData.FormHeight = bounds.Height;
            m_SettingData.FormLocationX = bounds.X;
            m_SettingData.FormLocationY = bounds.Y;
            m_SettingData.Write();
        }

        /// <summary>
        /// Blocks every close, including the "終了" menu item (which calls Close), while any
        /// repository data is being edited. The user must first end the edit through the EditRoot
        /// context menu.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (TreeView.IsRepositoryEdit() == true)
            {
                MsgBox.Show(this, "修正中のデータがあるため、終了ができません", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Reads the license through LicenseData and shows or enables the main working controls to
        /// match the result. Menu items that create or install a license are not touched, so an
        /// unlicensed user can still reach them. The constructor calls it, and so does the
        /// license-install case after copying a new file.
        /// </summary>
        private bool CheckLicense()
        {
            iDAMLicenseMaker.LicenseData ld = new iDAMLicenseMaker.LicenseData();

            bool isLicense = ld.CheckLicense();

            ToolBar_Edit.Visible = isLicense;

            TreeView.Visible = isLicense;

            tsmiMenuMain_New.Enabled = isLicense;
            tsmiMenuMain_OpenFile.Enabled = isLicense;
            tsmiMenuMain_SaveFile.Enabled = isLicense;
            tsmiRepositoryFind.Enabled = isLicense;

            return isLicense;
        }

        /// <summary>
        /// Handles every item of the main menu bar. Items without a ToolStripMenuItem sender or
        /// without a Tag are ignored.
        /// </summary>
        private void Menu_Main_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripItem = sender as ToolStripMenuItem;

            if (toolStripItem == null)
                return;

            if (toolStripItem.Tag == null)
                return;

            switch (toolStripItem.Tag.ToString())
            {
                default:
                    break;

                // New and Open both refuse to run while repository data is being edited, because
                // they would replace the tree that holds that edit.
                case "新規作成":
                    if (TreeView.IsRepositoryEdit() == true)
                    {
                        MsgBox.Show(this, "編集中のため、新規作成ができません", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    TreeView.NewTree();
                    break;

                case "開く":
                    if (TreeView.IsRepositoryEdit() == true)
                    {
                        MsgBox.Show(this, "編集中のため、ファイルを開けません", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }

                    // The dialog is created per use. The filter has two entries: the tool's own
                    // data extension, or all files. RestoreDirectory puts the process's current
                    // directory back after the dialog closes.
                    OpenFileDialog dlgOpenFilename = new OpenFileDialog();

                    dlgOpenFilename.Filter = "iDAIM DATAファイル(*.iDAIM_DATA)|*.iDAIM_DATA|すべてのファイル(*.*)|*.*";
                    dlgOpenFilename.FilterIndex = 0;
                    dlgOpenFilename.RestoreDirectory = true;
                    dlgOpenFilename.CheckFileExists = true;
                    dlgOpenFilename.CheckPathExists = true;
                    dlgOpenFilename.DereferenceLinks = true;
                    dlgOpenFilename.DefaultExt = "iDAIM_DATA";
                    dlgOpenFilename.AddExtension = true;
                    dlgOpenFilename.Multiselect = false;

                    if (dlgOpenFilename.ShowDialog(this) != DialogResult.OK)
                        break;

                    // ReadData with a path returns false on failure. The repository data is
                    // refreshed only after a successful read; otherwise the user gets a warning.
                    if (TreeView.ReadData(dlgOpenFilename.FileName) == true)
                        TreeView.UpdateTreeRepositoryData();
                    else
                        MsgBox.Show(this, "ファイルの読み込みができません", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                // Saving has no edit-mode check, unlike New and Open. It writes the whole tree to
                // the chosen path, and a false return from WriteData shows a warning.
                case "保存":
                    SaveFileDialog dlgSaveFilename = new SaveFileDialog();

                    dlgSaveFilename.Filter = "iDAIM DATAファイル(*.iDAIM_DATA)|*.iDAIM_DATA|すべてのファイル(*.*)|*.*";
                    dlgSaveFilename.FilterIndex = 0;
                    dlgSaveFilename.RestoreDirectory = false;
                    dlgSaveFilename.OverwritePrompt = true;
                    dlgSaveFilename.DefaultExt = "iDAIM_DATA";
                    dlgSaveFilename.AddExtension = true;

                    if (dlgSaveFilename.ShowDialog() != DialogResult.OK)
                        break;

                    if (TreeView.WriteData(dlgSaveFilename.FileName) == false)
                        MsgBox.Show(this, "ファイルの保存ができません", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case "終了":
                    Close();
                    break;

                case "設定":
                    // The dialog is filled from the current settings with SetDialogSettingData.
                    // Only when it closes with OK are its values read back, taken as the new
                    // m_SettingData and written to disk. The dialog is disposed explicitly in both
                    // cases.
                    frmSetting dlgSetting = new frmSetting();

                    dlgSetting.Data = m_SettingData;
                    dlgSetting.SetDialogSettingData();

                    if (dlgSetting.ShowDialog(this) == DialogResult.OK)
                    {
                        dlgSetting.GetDialogSettingData();

                        m_SettingData = dlgSetting.Data;
                        m_SettingData.Write();
                    }
                    dlgSetting.Dispose();

                    break;

                case "データ置き場の検索":
                    // Searches using the working folder from the settings, so a changed WorkPath
                    // applies here right away.
                    TreeView.RepositoryFind(m_SettingData.WorkPath);
                    break;

                case "バージョン情報":
                    using (frmAboutBox frmABout =new frmAboutBox())
                    {
                        frmABout.ShowDialog(this);
                    }
                    break;
                // The block braces scope local names such as fileName and ld, which other cases
                // also declare. The suggested file name is the machine name plus the extension;
                // for a machine named PC01 it is "PC01.iDAM_SystemInfo", offered in the desktop
                // folder.
                case "ユーザー情報の作成":
                    {
                        SaveFileDialog dlgSaveFilename1 = new SaveFileDialog();
                        string fileName = System.Environment.MachineName;

                        fileName += ".iDAM_SystemInfo";
                        dlgSaveFilename1.Filter = "iDAM SystemInfoファイル(*.iDAM_SystemInfo)|*.iDAM_SystemInfo|すべてのファイル(*.*)|*.*";
                        dlgSaveFilename1.FileName = fileName;
                        dlgSaveFilename1.FilterIndex = 0;
                        dlgSaveFilename1.RestoreDirectory = false;
                        dlgSaveFilename1.OverwritePrompt = true;
                        dlgSaveFilename1.DefaultExt = "iDAM_SystemInfo";
                        dlgSaveFilename1.AddExtension = true;
                        dlgSaveFilename1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                        if (dlgSaveFilename1.ShowDialog(this) != DialogResult.OK)
                            break;

                        iDAMLicenseMaker.LicenseData ld = new iDAMLicenseMaker.LicenseData();

                        // LicenseData writes the user file to the chosen path. A false return
                        // shows a warning box.
                        if (ld.WriteUserFile(dlgSaveFilename1.FileName) == false)
                            System.Windows.Forms.MessageBox.Show(this, "ファイルの書き込みができません", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;

                // Installs a license file. The chosen file is copied under its own file name into
                // an "iDAM" folder below the common application data folder, and CheckLicense is
                // then run again to show or hide the working controls. Any exception in this block
                // ends the case without a message.
                case "ライセンス設定":
                    {
                        OpenFileDialog dlgOpenFilename1 = new OpenFileDialog();

                        dlgOpenFilename1.Filter = "iDAM Licenseファイル(*.iDAM_License)|*.iDAM_License|すべてのファイル(*.*)|*.*";
                        dlgOpenFilename1.FilterIndex = 0;
                        dlgOpenFilename1.RestoreDirectory = true;
                        dlgOpenFilename1.CheckFileExists = true;
                        dlgOpenFilename1.CheckPathExists = true;
                        dlgOpenFilename1.DereferenceLinks = true;
                        dlgOpenFilename1.DefaultExt = "iDAM_License";
                        dlgOpenFilename1.AddExtension = true;
                        dlgOpenFilename1.Multiselect = false;
                        dlgOpenFilename1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                        if (dlgOpenFilename1.ShowDialog(this) != DialogResult.OK)
                            break;

                        try
                        {
                            string filepath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

                            filepath += "\\iDAM";
                            if (Directory.Exists(filepath))
                                HelpLib.DeleteDirectory(filepath);
                            else
                                Directory.CreateDirectory(filepath);

                            string fileName = filepath;

                            fileName += "\\";
                            fileName += Path.GetFileName(dlgOpenFilename1.FileName);
                            File.Copy(dlgOpenFilename1.FileName, fileName);

                            // A failed check after copying shows "ライセンスエラー"; CheckLicense has
                            // already hidden the tree and toolbar in that case.
                            if (CheckLicense() == false)
                            {
                                MsgBox.Show(this, "ライセンスエラー", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        catch
                        { }
                    }
                    break;

                case "ライセンス確認":
                    {
                        iDAMLicenseMaker.LicenseData ld = new iDAMLicenseMaker.LicenseData();

                        // An empty string from ReadLicenseDate is treated as no valid license. Any
                        // other value is shown as the expiry text inside the 「」 quotes.
                        string limit = ld.ReadLicenseDate();
                        if (limit.Length < 1)
                            MsgBox.Show(this, "ライセンスエラー", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                        {
                            string message = "ライセンスの有効期限は、「";

                            message += limit;
                            message += "」です";
                            MsgBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    break;
            }
        }

        #region TreeView
        /// <summary>
        /// Fills a node with the contents of a Subversion URL by recursion. SvnClient.List calls
        /// the delegate once per entry. Directory entries get image index 1 and are filled before
        /// being added; other entries get image index 2. Each call has its own try, so a failure
        /// while listing a subfolder shows its own warning, and the caller goes on with the
        /// remaining entries.
        /// </summary>
        private void AddRepositoryTree(TreeNode node, string path)
        {
            try
            {
                // The client is disposed when the listing, including all nested calls made from
                // the callback, has finished.
                using (var client = new SvnClient())
                {
                    client.List(new Uri(path), delegate (object lSender, SharpSvn.SvnListEventArgs le)
                        {
                            // Entries with an empty name are skipped.
                            if (0 < le.Name.Length)
                            {
                                if (le.Entry.NodeKind == SvnNodeKind.Directory)
                                {
                                    // An entry whose URI equals the listed base URI is not
                                    // recursed into; otherwise it would list the same folder
                                    // again.
                                    if (le.BaseUri.Equals(le.EntryUri) == false)
                                    {
                                        TreeNode childNode = new TreeNode(le.Name, 1, 1);

                                        AddRepositoryTree(childNode, le.EntryUri.ToString());
                                        node.Nodes.Add(childNode);
                                    }
                                }
                                else
                                {
                                    TreeNode childNode = new TreeNode(le.Name, 2, 2);

                                    node.Nodes.Add(childNode);
                                }
                            }
                        });
                }
            }
            catch
            {
                // Also catches a malformed path, since new Uri throws before any listing starts.
                MsgBox.Show(this, "一覧の取得できません", "データ置き場", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Selecting the node under the pointer comes before any menu is shown, so every
        /// context-menu action, which works on TreeView.SelectedNode, targets the node that was
        /// clicked. A click on empty space leaves no selection and ends here.
        /// </summary>
        private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeView.SelectedNode = TreeView.GetNodeAt(e.X, e.Y);
            if (TreeView.SelectedNode == null)
                return;

            if (e.Button == MouseButtons.Right)
            {
                TreeNodeInfo selectNodeInfo = TreeView.GetSelectedTreeNodeInfo();

                if (selectNodeInfo == null)
                    return;

                // Only repository nodes get a menu chosen by mode. All other node types share
                // PopupMenu_Edit, which has just edit and delete.
                if (selectNodeInfo.NodeType == NodeType.Repository)
                {
                    switch (selectNodeInfo.RepositoryMode)
                    {
                        default:
                            break;

                        // With no edit in progress, a repository root gets the root menu (fetch,
                        // delete, edit, export, info). Any other repository node gets the property
                        // menu.
                        case RepositoryMode.None:
                            if (selectNodeInfo.RepositoryType == RepositoryType.Root)
                            {
                                PopupMenu_Repository_Root.Show(MousePosition);
                            }
                            else
                            {
                                // The property menu is shared by the None and Lock cases, so the
                                // export item and its separator must be set on every show. They
                                // are visible only for directory nodes in None mode.
                                if (selectNodeInfo.RepositoryType == RepositoryType.Directory)
                                {
                                    tsmiRepository_Property_Export.Visible = true;
                                    tsmiRepository_Property_Separator.Visible = true;
                                }
                                else
                                {
                                    tsmiRepository_Property_Export.Visible = false;
                                    tsmiRepository_Property_Separator.Visible = false;
                                }

                                PopupMenu_Repository_Property.Show(MousePosition);
                            }
                            break;

                        // EditRoot is the root of a repository under edit, and its menu offers
                        // save, end and add. Edit is a node inside that edit, and its menu adds
                        // rename and delete.
                        case RepositoryMode.EditRoot:
                            PopupMenu_Repository_EditRoot.Show(MousePosition);
                            break;

                        case RepositoryMode.Edit:
                            PopupMenu_Repository_Edit.Show(MousePosition);
                            break;

                        case RepositoryMode.Lock:
                            tsmiRepository_Property_Export.Visible = false;
                            tsmiRepository_Property_Separator.Visible = false;

                            PopupMenu_Repository_Property.Show(MousePosition);
                            break;
                    }
                }
                else
                    PopupMenu_Edit.Show(MousePosition);
            }
        }

        /// <summary>
        /// Double-clicking opens the selected node through the tree control, for example by
        /// starting its target.
        /// </summary>
        private void TreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeView.ProcessStartSelectedNode();
        }

        /// <summary>
        /// Toolbar buttons, dispatched by Tag like the menus. Delete passes the settings flag that
        /// the tree uses for its delete message.
        /// </summary>
        private void ToolBar_EditTree_Click(object sender, EventArgs e)
        {
            ToolStripButton toolStripItem = sender as ToolStripButton;

            if (toolStripItem == null)
                return;

            if (toolStripItem.Tag == null)
                return;

            switch (toolStripItem.Tag.ToString())
            {
                default:
                    break;

                case "フォルダの追加":
                    TreeView.AddSelectedNode_Directory();
                    break;

                case "ショートカットの追加":
                    TreeView.AddSelectedNode_ShortCut();
                    break;

                case "データ置き場の追加":
                    TreeView.AddSelectedNode_RepositoryRoot();
                    break;

                case "編集":
                    TreeView.EditSelectedNode();
                    break;

                case "上に移動":
                    TreeView.MoveSelectedNode_Up();
                    break;

                case "下に移動":
                    TreeView.MoveSelectedNode_Down();
                    break;

                case "右に移動":
                    TreeView.MoveSelectedNode_Left();
                    break;

                case "左に移動":
                    TreeView.MoveSelectedNode_Right();
                    break;

                case "削除":
                    TreeView.SelectedNode_Delete(m_SettingData.DeleteMessageFlg);
                    break;
            }
        }

        /// <summary>
        /// Menu for repository nodes that are not being edited. Both actions report a false return
        /// from the tree with a warning box.
        /// </summary>
        private void PopupMenu_Repository_Property_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripItem = sender as ToolStripMenuItem;

            if (toolStripItem == null)
                return;

            if (toolStripItem.Tag == null)
                return;

            switch (toolStripItem.Tag.ToString())
            {
                default:
                    break;

                case "情報":
                    if (TreeView.Repository_SelectedNode_Property(m_SettingData.WorkPath) == false)
                        MsgBox.Show(this, "情報が表示できません", "情報", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case "データ出力":
                    if (TreeView.Repository_SelectedNode_Export() == false)
                        MsgBox.Show(this, "データ出力が表示できません", "データ出力", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }
        /// <summary>
        /// Menu for nodes that are not repository nodes; both actions are shared with the toolbar.
        /// </summary>
        private void PopupMenu_EditTree_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripItem = sender as ToolStripMenuItem;

            if (toolStripItem == null)
                return;

            if (toolStripItem.Tag == null)
                return;

            switch (toolStripItem.Tag.ToString())
            {
                default:
                    break;

                case "編集":
                    TreeView.EditSelectedNode();
                    break;

                case "削除":
                    TreeView.SelectedNode_Delete(m_SettingData.DeleteMessageFlg);
                    break;
            }
        }

        /// <summary>
        /// Root menu of a repository that is not being edited. The first flag of
        /// RepositoryEditRoot_SelectedNode_Start picks the latest data (false) or past data (true);
        /// both use the configured working folder.
        /// </summary>
        private void PopupMenu_Repository_Root_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripItem = sender as ToolStripMenuItem;

            if (toolStripItem == null)
                return;

            if (toolStripItem.Tag == null)
                return;

            switch (toolStripItem.Tag.ToString())
            {
                default:
                    break;

                case "最新のデータを取得する":
                    if (TreeView.RepositoryEditRoot_SelectedNode_Start(false, m_SettingData.WorkPath) == false)
                        MsgBox.Show(this, "取得ができません", "データ修正", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case "過去のデータを取得する":
                    if (TreeView.RepositoryEditRoot_SelectedNode_Start(true, m_SettingData.WorkPath) == false)
                        MsgBox.Show(this, "取得ができません", "データ取得", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case "情報":
                    if (TreeView.Repository_SelectedNode_Property(m_SettingData.WorkPath) == false)
                        MsgBox.Show(this, "情報が表示できません", "情報", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case "データ出力":
                    if (TreeView.Repository_SelectedNode_Export() == false)
                        MsgBox.Show(this, "データ出力が表示できません", "データ出力", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case "編集":
                    TreeView.EditSelectedNode();
                    break;

                case "削除":
                    TreeView.SelectedNode_Delete(m_SettingData.DeleteMessageFlg);
                    break;
            }
        }

        /// <summary>
        /// The designer wires this handler both to the strip's own Click and to its items. For the
        /// strip itself the sender is a ContextMenuStrip, so the cast yields null and the handler
        /// returns at once.
        /// </summary>
        private void PopupMenu_Repository_EditRoot_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripItem = sender as ToolStripMenuItem;

            if (toolStripItem == null)
                return;

            if (toolStripItem.Tag == null)
                return;

            switch (toolStripItem.Tag.ToString())
            {
                default:
                    break;

                // Saves and stays in edit mode: after ending with save, if the node is back to
                // RepositoryMode.None, editing is started again on the latest data. A node that is
                // still in an edit mode is not restarted.
                case "保存する":
                    if (TreeView.RepositoryEditRoot_SelectedNode_End(true) == false)
                        MsgBox.Show(this, "保存ができません", "データ修正", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    TreeNodeInfo selectNodeInfo = TreeView.GetSelectedTreeNodeInfo();

                    if (selectNodeInfo != null)
                    {
                        if (selectNodeInfo.RepositoryMode == RepositoryMode.None)
                        {
                            if (TreeView.RepositoryEditRoot_SelectedNode_Start(false, m_SettingData.WorkPath) == false)
                                MsgBox.Show(this, "修正ができません", "データ修正", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    break;

                case "保存して終了する":
                    if (TreeView.RepositoryEditRoot_SelectedNode_End(true) == false)
                        MsgBox.Show(this, "保存ができません", "データ修正", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                // Ending without saving drops the changes, so it asks Yes/No first; only Yes calls
                // End(false).
                case "保存しないで終了する":
                    if (MsgBox.Show(this, "修正内容がクリアされます\n保存しないで終了しますか", "データ修正", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        if (TreeView.RepositoryEditRoot_SelectedNode_End(false) == false)
                            MsgBox.Show(this, "終了ができません", "データ修正", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;

                case "ファイルの追加":
                    TreeView.Repository_SelectedNode_AddFile();
                    break;

                case "フォルダの追加":
                    TreeView.Repository_SelectedNode_AddDirectory();
                    break;

                // A false return is reported as the folder already existing.
                case "フォルダの作成":
                    if (TreeView.Repository_SelectedNode_CreateDirectory() == false)
                        MsgBox.Show(this, "フォルダが既に存在します。新しいフォルダの作成ができません", "新しいフォルダの作成", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case "作業フォルダを検索して追加":
                    TreeView.Repository_SelectedNode_AddFind();
                    break;

                case "作業フォルダを開く":
                    TreeView.Repository_SelectedNode_ProcessStartExplorer();
                    break;

                case "最新に更新":
                    TreeView.Repository_SelectedNode_TreeUpdate();
                    break;

                case "情報":
                    if (TreeView.Repository_SelectedNode_Property(m_SettingData.WorkPath) == false)
                        MsgBox.Show(this, "情報が表示できません", "情報", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }
        /// <summary>
        /// Menu for nodes inside a repository under edit. Rename only starts label editing here;
        /// TreeView_AfterLabelEdit completes it.
        /// </summary>
        private void PopupMenu_Repository_Edit_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripItem = sender as ToolStripMenuItem;

            if (toolStripItem == null)
                return;

            if (toolStripItem.Tag == null)
                return;

            switch (toolStripItem.Tag.ToString())
            {
                default:
                    break;

                case "ファイルの追加":
                    TreeView.Repository_SelectedNode_AddFile();
                    break;

                case "フォルダの追加":
                    TreeView.Repository_SelectedNode_AddDirectory();
                    break;

                case "フォルダの作成":
                    if (TreeView.Repository_SelectedNode_CreateDirectory() == false)
                        MsgBox.Show(this, "フォルダが既に存在します。新しいフォルダの作成ができません", "新しいフォルダの作成", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case "名前の変更":
                    TreeView.Repository_SelectedNode_ReName_Start();
                    break;

                case "削除":
                    TreeView.SelectedNode_Delete(m_SettingData.DeleteMessageFlg);
                    break;

                case "情報":
                    if (TreeView.Repository_SelectedNode_Property(m_SettingData.WorkPath) == false)
                        MsgBox.Show(this, "情報が表示できません", "情報", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }

        /// <summary>
        /// Finishes the rename begun from the edit menu by passing the new text to the tree
        /// control. The framework gives e.Label as null when the edit ends with no text change, and
        /// it is passed on unchanged. On failure, CancelEdit puts the old label back.
        /// </summary>
        private void TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            e.Node.EndEdit(false);

            if (TreeView.Repository_SelectedNode_ReName_End(e.Label) == false)
            {
                MsgBox.Show(this, "名前の変更ができません", "名前の変更", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// The Delete key does the same as the delete buttons and menu items, using the same
        /// settings flag.
        /// </summary>
        private void TreeView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    TreeView.SelectedNode_Delete(m_SettingData.DeleteMessageFlg);
                    break;
            }
        }


        /// <summary>
        /// Adds each dropped path to the selected repository node: existing folders as directories
        /// and existing files as files. Paths that are neither are skipped. Only file-drop data is
        /// handled.
        /// </summary>
        private void TreeView_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] strFilePath = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string strFile in strFilePath)
                {
                    if (Directory.Exists(strFile))
                        TreeView.Repository_SelectedNode_AddDirectory(strFile);
                    else
                    {
                        if (File.Exists(strFile))
                            TreeView.Repository_SelectedNode_AddFile(strFile);
                    }
                }
            }
        }

        /// <summary>
        /// A drop is accepted only while some repository is under edit. Otherwise the effect is
        /// None and DragDrop is never raised.
        /// </summary>
        private void TreeView_DragEnter(object sender, DragEventArgs e)
        {
            if (TreeView.IsRepositoryEdit() == true)
                e.Effect = DragDropEffects.All;
            else
                e.Effect = DragDropEffects.None;
        }
        #endregion
    }
}
