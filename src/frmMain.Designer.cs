namespace iDAM
{
    partial class frmMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.Menu_Main = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMenuMain_New = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMenuMain_Separator = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiMenuMain_OpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMenuMain_SaveFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.リポジトリToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRepositoryFind = new System.Windows.Forms.ToolStripMenuItem();
            this.ベルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ライセンスToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ユーザー情報の作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.ライセンス設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ライセンス確認ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.バージョン情報ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PopupMenu_Repository_Edit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.追加ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ファイルToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.フォルダToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新しいフォルダToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.削除ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.名前の変更ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.情報ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBar_Edit = new System.Windows.Forms.ToolStrip();
            this.tsbDirectoryAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbShortCutAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbRepositoryAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUp = new System.Windows.Forms.ToolStripButton();
            this.tsbDown = new System.Windows.Forms.ToolStripButton();
            this.tsbRight = new System.Windows.Forms.ToolStripButton();
            this.tsbLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.TreeView = new iDAM.Tree.TreeViewEx();
            this.PopupMenu_Edit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.PopupMenu_Repository_Property = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRepository_Property_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRepository_Property_Separator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.PopupMenu_Repository_EditRoot = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRepositoryTree_EditEnd_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRepositoryTree_EditEnd_Save_End = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRepositoryTree_EditEnd_Save_None = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRepositoryTree_Edit_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.ファイルToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.フォルダToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.新しいフォルダToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.作業フォルダを検索して追加ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.作業フォルダを開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.最新に更新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.情報ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PopupMenu_Repository_Root = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.削除ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Main.SuspendLayout();
            this.PopupMenu_Repository_Edit.SuspendLayout();
            this.ToolBar_Edit.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.PopupMenu_Edit.SuspendLayout();
            this.PopupMenu_Repository_Property.SuspendLayout();
            this.PopupMenu_Repository_EditRoot.SuspendLayout();
            this.PopupMenu_Repository_Root.SuspendLayout();
            this.SuspendLayout();
            // 
            // Menu_Main
            // 
            this.Menu_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.設定ToolStripMenuItem,
            this.リポジトリToolStripMenuItem1,
            this.ベルプToolStripMenuItem});
            this.Menu_Main.Location = new System.Drawing.Point(0, 0);
            this.Menu_Main.Name = "Menu_Main";
            this.Menu_Main.Size = new System.Drawing.Size(376, 26);
            this.Menu_Main.TabIndex = 1;
            this.Menu_Main.Text = "menuStrip1";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMenuMain_New,
            this.tsmiMenuMain_Separator,
            this.tsmiMenuMain_OpenFile,
            this.tsmiMenuMain_SaveFile,
            this.toolStripMenuItem5,
            this.終了ToolStripMenuItem});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(68, 22);
            this.ファイルToolStripMenuItem.Text = "ファイル";
            // 
            // tsmiMenuMain_New
            // 
            this.tsmiMenuMain_New.Name = "tsmiMenuMain_New";
            this.tsmiMenuMain_New.Size = new System.Drawing.Size(124, 22);
            this.tsmiMenuMain_New.Tag = "新規作成";
            this.tsmiMenuMain_New.Text = "新規作成";
            this.tsmiMenuMain_New.Click += new System.EventHandler(this.Menu_Main_Click);
            // 
            // tsmiMenuMain_Separator
            // 
            this.tsmiMenuMain_Separator.Name = "tsmiMenuMain_Separator";
            this.tsmiMenuMain_Separator.Size = new System.Drawing.Size(121, 6);
            // 
            // tsmiMenuMain_OpenFile
            // 
            this.tsmiMenuMain_OpenFile.Name = "tsmiMenuMain_OpenFile";
            this.tsmiMenuMain_OpenFile.Size = new System.Drawing.Size(124, 22);
            this.tsmiMenuMain_OpenFile.Tag = "開く";
            this.tsmiMenuMain_OpenFile.Text = "開く";
            this.tsmiMenuMain_OpenFile.Click += new System.EventHandler(this.Menu_Main_Click);
            // 
            // tsmiMenuMain_SaveFile
            // 
            this.tsmiMenuMain_SaveFile.Name = "tsmiMenuMain_SaveFile";
            this.tsmiMenuMain_SaveFile.Size = new System.Drawing.Size(124, 22);
            this.tsmiMenuMain_SaveFile.Tag = "保存";
            this.tsmiMenuMain_SaveFile.Text = "保存";
            this.tsmiMenuMain_SaveFile.Click += new System.EventHandler(this.Menu_Main_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(121, 6);
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.終了ToolStripMenuItem.Tag = "終了";
            this.終了ToolStripMenuItem.Text = "終了";
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.Menu_Main_Click);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.設定ToolStripMenuItem1});
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Size = new System.Drawing.Size(44, 22);
            this.設定ToolStripMenuItem.Text = "設定";
            // 
            // 設定ToolStripMenuItem1
            // 
            this.設定ToolStripMenuItem1.Name = "設定ToolStripMenuItem1";
            this.設定ToolStripMenuItem1.Size = new System.Drawing.Size(100, 22);
            this.設定ToolStripMenuItem1.Tag = "設定";
            this.設定ToolStripMenuItem1.Text = "設定";
            this.設定ToolStripMenuItem1.Click += new System.EventHandler(this.Menu_Main_Click);
            // 
            // リポジトリToolStripMenuItem1
            // 
            this.リポジトリToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRepositoryFind});
            this.リポジトリToolStripMenuItem1.Name = "リポジトリToolStripMenuItem1";
            this.リポジトリToolStripMenuItem1.Size = new System.Drawing.Size(56, 22);
            this.リポジトリToolStripMenuItem1.Text = "ツール";
            // 
            // tsmiRepositoryFind
            // 
            this.tsmiRepositoryFind.Name = "tsmiRepositoryFind";
            this.tsmiRepositoryFind.Size = new System.Drawing.Size(184, 22);
            this.tsmiRepositoryFind.Tag = "データ置き場の検索";
            this.tsmiRepositoryFind.Text = "データ置き場の検索";
            this.tsmiRepositoryFind.Click += new System.EventHandler(this.Menu_Main_Click);
            // 
            // ベルプToolStripMenuItem
            // 
            this.ベルプToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ライセンスToolStripMenuItem,
            this.toolStripMenuItem9,
            this.バージョン情報ToolStripMenuItem});
            this.ベルプToolStripMenuItem.Name = "ベルプToolStripMenuItem";
            this.ベルプToolStripMenuItem.Size = new System.Drawing.Size(56, 22);
            this.ベルプToolStripMenuItem.Text = "ヘルプ";
            // 
            // ライセンスToolStripMenuItem
            // 
            this.ライセンスToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ユーザー情報の作成ToolStripMenuItem,
            this.toolStripMenuItem16,
            this.ライセンス設定ToolStripMenuItem,
            this.ライセンス確認ToolStripMenuItem});
            this.ライセンスToolStripMenuItem.Name = "ライセンスToolStripMenuItem";
            this.ライセンスToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.ライセンスToolStripMenuItem.Text = "ライセンス";
            // 
            // ユーザー情報の作成ToolStripMenuItem
            // 
            this.ユーザー情報の作成ToolStripMenuItem.Name = "ユーザー情報の作成ToolStripMenuItem";
            this.ユーザー情報の作成ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.ユーザー情報の作成ToolStripMenuItem.Tag = "ユーザー情報の作成";
            this.ユーザー情報の作成ToolStripMenuItem.Text = "ユーザー情報の作成";
            this.ユーザー情報の作成ToolStripMenuItem.Click += new System.EventHandler(this.Menu_Main_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(181, 6);
            // 
            // ライセンス設定ToolStripMenuItem
            // 
            this.ライセンス設定ToolStripMenuItem.Name = "ライセンス設定ToolStripMenuItem";
            this.ライセンス設定ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.ライセンス設定ToolStripMenuItem.Tag = "ライセンス設定";
            this.ライセンス設定ToolStripMenuItem.Text = "ライセンス設定";
            this.ライセンス設定ToolStripMenuItem.Click += new System.EventHandler(this.Menu_Main_Click);
            // 
            // ライセンス確認ToolStripMenuItem
            // 
            this.ライセンス確認ToolStripMenuItem.Name = "ライセンス確認ToolStripMenuItem";
            this.ライセンス確認ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.ライセンス確認ToolStripMenuItem.Tag = "ライセンス確認";
            this.ライセンス確認ToolStripMenuItem.Text = "ライセンス確認";
            this.ライセンス確認ToolStripMenuItem.Click += new System.EventHandler(this.Menu_Main_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(157, 6);
            // 
            // バージョン情報ToolStripMenuItem
            // 
            this.バージョン情報ToolStripMenuItem.Name = "バージョン情報ToolStripMenuItem";
            this.バージョン情報ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.バージョン情報ToolStripMenuItem.Tag = "バージョン情報";
            this.バージョン情報ToolStripMenuItem.Text = "バージョン情報";
            this.バージョン情報ToolStripMenuItem.Click += new System.EventHandler(this.Menu_Main_Click);
            // 
            // PopupMenu_Repository_Edit
            // 
            this.PopupMenu_Repository_Edit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.追加ToolStripMenuItem,
            this.toolStripMenuItem12,
            this.削除ToolStripMenuItem1,
            this.名前の変更ToolStripMenuItem1,
            this.toolStripMenuItem11,
            this.情報ToolStripMenuItem1});
            this.PopupMenu_Repository_Edit.Name = "meuTree";
            this.PopupMenu_Repository_Edit.Size = new System.Drawing.Size(137, 104);
            // 
            // 追加ToolStripMenuItem
            // 
            this.追加ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem1,
            this.フォルダToolStripMenuItem,
            this.新しいフォルダToolStripMenuItem});
            this.追加ToolStripMenuItem.Name = "追加ToolStripMenuItem";
            this.追加ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.追加ToolStripMenuItem.Text = "追加";
            // 
            // ファイルToolStripMenuItem1
            // 
            this.ファイルToolStripMenuItem1.Name = "ファイルToolStripMenuItem1";
            this.ファイルToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.ファイルToolStripMenuItem1.Tag = "ファイルの追加";
            this.ファイルToolStripMenuItem1.Text = "ファイル";
            this.ファイルToolStripMenuItem1.Click += new System.EventHandler(this.PopupMenu_Repository_Edit_Click);
            // 
            // フォルダToolStripMenuItem
            // 
            this.フォルダToolStripMenuItem.Name = "フォルダToolStripMenuItem";
            this.フォルダToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.フォルダToolStripMenuItem.Tag = "フォルダの追加";
            this.フォルダToolStripMenuItem.Text = "フォルダ";
            this.フォルダToolStripMenuItem.Click += new System.EventHandler(this.PopupMenu_Repository_Edit_Click);
            // 
            // 新しいフォルダToolStripMenuItem
            // 
            this.新しいフォルダToolStripMenuItem.Name = "新しいフォルダToolStripMenuItem";
            this.新しいフォルダToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.新しいフォルダToolStripMenuItem.Tag = "フォルダの作成";
            this.新しいフォルダToolStripMenuItem.Text = "新しいフォルダ";
            this.新しいフォルダToolStripMenuItem.Click += new System.EventHandler(this.PopupMenu_Repository_Edit_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(133, 6);
            // 
            // 削除ToolStripMenuItem1
            // 
            this.削除ToolStripMenuItem1.Name = "削除ToolStripMenuItem1";
            this.削除ToolStripMenuItem1.Size = new System.Drawing.Size(136, 22);
            this.削除ToolStripMenuItem1.Tag = "削除";
            this.削除ToolStripMenuItem1.Text = "削除";
            this.削除ToolStripMenuItem1.Click += new System.EventHandler(this.PopupMenu_Repository_Edit_Click);
            // 
            // 名前の変更ToolStripMenuItem1
            // 
            this.名前の変更ToolStripMenuItem1.Name = "名前の変更ToolStripMenuItem1";
            this.名前の変更ToolStripMenuItem1.Size = new System.Drawing.Size(136, 22);
            this.名前の変更ToolStripMenuItem1.Tag = "名前の変更";
            this.名前の変更ToolStripMenuItem1.Text = "名前の変更";
            this.名前の変更ToolStripMenuItem1.Click += new System.EventHandler(this.PopupMenu_Repository_Edit_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(133, 6);
            // 
            // 情報ToolStripMenuItem1
            // 
            this.情報ToolStripMenuItem1.Name = "情報ToolStripMenuItem1";
            this.情報ToolStripMenuItem1.Size = new System.Drawing.Size(136, 22);
            this.情報ToolStripMenuItem1.Tag = "情報";
            this.情報ToolStripMenuItem1.Text = "情報";
            this.情報ToolStripMenuItem1.Click += new System.EventHandler(this.PopupMenu_Repository_Edit_Click);
            // 
            // ToolBar_Edit
            // 
            this.ToolBar_Edit.Dock = System.Windows.Forms.DockStyle.None;
            this.ToolBar_Edit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbDirectoryAdd,
            this.tsbShortCutAdd,
            this.tsbRepositoryAdd,
            this.toolStripSeparator2,
            this.tsbEdit,
            this.toolStripSeparator3,
            this.tsbUp,
            this.tsbDown,
            this.tsbRight,
            this.tsbLeft,
            this.toolStripSeparator1,
            this.tsbDelete});
            this.ToolBar_Edit.Location = new System.Drawing.Point(3, 0);
            this.ToolBar_Edit.Name = "ToolBar_Edit";
            this.ToolBar_Edit.Size = new System.Drawing.Size(237, 25);
            this.ToolBar_Edit.TabIndex = 5;
            this.ToolBar_Edit.Text = "ツリーの編集";
            // 
            // tsbDirectoryAdd
            // 
            this.tsbDirectoryAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDirectoryAdd.Image = global::iDAM.Properties.Resources.Directory_Add;
            this.tsbDirectoryAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDirectoryAdd.Name = "tsbDirectoryAdd";
            this.tsbDirectoryAdd.Size = new System.Drawing.Size(23, 22);
            this.tsbDirectoryAdd.Tag = "フォルダの追加";
            this.tsbDirectoryAdd.Text = "フォルダの追加";
            this.tsbDirectoryAdd.Click += new System.EventHandler(this.ToolBar_EditTree_Click);
            // 
            // tsbShortCutAdd
            // 
            this.tsbShortCutAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShortCutAdd.Image = global::iDAM.Properties.Resources.ShortCut_Add;
            this.tsbShortCutAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShortCutAdd.Name = "tsbShortCutAdd";
            this.tsbShortCutAdd.Size = new System.Drawing.Size(23, 22);
            this.tsbShortCutAdd.Tag = "ショートカットの追加";
            this.tsbShortCutAdd.Text = "ショートカットの追加";
            this.tsbShortCutAdd.Click += new System.EventHandler(this.ToolBar_EditTree_Click);
            // 
            // tsbRepositoryAdd
            // 
            this.tsbRepositoryAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRepositoryAdd.Image = global::iDAM.Properties.Resources.Repository_Add;
            this.tsbRepositoryAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRepositoryAdd.Name = "tsbRepositoryAdd";
            this.tsbRepositoryAdd.Size = new System.Drawing.Size(23, 22);
            this.tsbRepositoryAdd.Tag = "データ置き場の追加";
            this.tsbRepositoryAdd.Text = "データ置き場の追加";
            this.tsbRepositoryAdd.Click += new System.EventHandler(this.ToolBar_EditTree_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbEdit
            // 
            this.tsbEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEdit.Image = global::iDAM.Properties.Resources.Edit;
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(23, 22);
            this.tsbEdit.Tag = "編集";
            this.tsbEdit.Text = "toolStripButton1";
            this.tsbEdit.ToolTipText = "編集";
            this.tsbEdit.Click += new System.EventHandler(this.ToolBar_EditTree_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbUp
            // 
            this.tsbUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUp.Image = global::iDAM.Properties.Resources.Up;
            this.tsbUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUp.Name = "tsbUp";
            this.tsbUp.Size = new System.Drawing.Size(23, 22);
            this.tsbUp.Tag = "上に移動";
            this.tsbUp.Text = "上に移動";
            this.tsbUp.Click += new System.EventHandler(this.ToolBar_EditTree_Click);
            // 
            // tsbDown
            // 
            this.tsbDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDown.Image = global::iDAM.Properties.Resources.Down;
            this.tsbDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDown.Name = "tsbDown";
            this.tsbDown.Size = new System.Drawing.Size(23, 22);
            this.tsbDown.Tag = "下に移動";
            this.tsbDown.Text = "下に移動";
            this.tsbDown.Click += new System.EventHandler(this.ToolBar_EditTree_Click);
            // 
            // tsbRight
            // 
            this.tsbRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRight.Image = global::iDAM.Properties.Resources.Right;
            this.tsbRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRight.Name = "tsbRight";
            this.tsbRight.Size = new System.Drawing.Size(23, 22);
            this.tsbRight.Tag = "左に移動";
            this.tsbRight.Text = "左に移動";
            this.tsbRight.Click += new System.EventHandler(this.ToolBar_EditTree_Click);
            // 
            // tsbLeft
            // 
            this.tsbLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLeft.Image = global::iDAM.Properties.Resources.Left;
            this.tsbLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLeft.Name = "tsbLeft";
            this.tsbLeft.Size = new System.Drawing.Size(23, 22);
            this.tsbLeft.Tag = "右に移動";
            this.tsbLeft.Text = "右に移動";
            this.tsbLeft.Click += new System.EventHandler(this.ToolBar_EditTree_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = global::iDAM.Properties.Resources.Delete;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbDelete.Tag = "削除";
            this.tsbDelete.Text = "削除";
            this.tsbDelete.Click += new System.EventHandler(this.ToolBar_EditTree_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.TreeView);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(376, 506);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 26);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(376, 531);
            this.toolStripContainer1.TabIndex = 6;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.ToolBar_Edit);
            // 
            // TreeView
            // 
            this.TreeView.AllowDrop = true;
            this.TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeView.HideSelection = false;
            this.TreeView.ImageIndex = 0;
            this.TreeView.Location = new System.Drawing.Point(0, 0);
            this.TreeView.Name = "TreeView";
            this.TreeView.SelectedImageIndex = 0;
            this.TreeView.Size = new System.Drawing.Size(376, 506);
            this.TreeView.TabIndex = 7;
            this.TreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeView_NodeMouseDoubleClick);
            this.TreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TreeView_AfterLabelEdit);
            this.TreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeView_DragDrop);
            this.TreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.TreeView_DragEnter);
            this.TreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeView_NodeMouseClick);
            this.TreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeView_KeyDown);
            // 
            // PopupMenu_Edit
            // 
            this.PopupMenu_Edit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.削除ToolStripMenuItem,
            this.toolStripMenuItem1});
            this.PopupMenu_Edit.Name = "meuTree";
            this.PopupMenu_Edit.Size = new System.Drawing.Size(101, 48);
            // 
            // 削除ToolStripMenuItem
            // 
            this.削除ToolStripMenuItem.Name = "削除ToolStripMenuItem";
            this.削除ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.削除ToolStripMenuItem.Tag = "削除";
            this.削除ToolStripMenuItem.Text = "削除";
            this.削除ToolStripMenuItem.Click += new System.EventHandler(this.PopupMenu_EditTree_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem1.Tag = "編集";
            this.toolStripMenuItem1.Text = "編集";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.PopupMenu_EditTree_Click);
            // 
            // PopupMenu_Repository_Property
            // 
            this.PopupMenu_Repository_Property.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRepository_Property_Export,
            this.tsmiRepository_Property_Separator,
            this.toolStripMenuItem7});
            this.PopupMenu_Repository_Property.Name = "meuTree";
            this.PopupMenu_Repository_Property.Size = new System.Drawing.Size(137, 54);
            // 
            // tsmiRepository_Property_Export
            // 
            this.tsmiRepository_Property_Export.Name = "tsmiRepository_Property_Export";
            this.tsmiRepository_Property_Export.Size = new System.Drawing.Size(136, 22);
            this.tsmiRepository_Property_Export.Tag = "データ出力";
            this.tsmiRepository_Property_Export.Text = "データ出力";
            this.tsmiRepository_Property_Export.Click += new System.EventHandler(this.PopupMenu_Repository_Property_Click);
            // 
            // tsmiRepository_Property_Separator
            // 
            this.tsmiRepository_Property_Separator.Name = "tsmiRepository_Property_Separator";
            this.tsmiRepository_Property_Separator.Size = new System.Drawing.Size(133, 6);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItem7.Tag = "情報";
            this.toolStripMenuItem7.Text = "情報";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.PopupMenu_Repository_Property_Click);
            // 
            // PopupMenu_Repository_EditRoot
            // 
            this.PopupMenu_Repository_EditRoot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRepositoryTree_EditEnd_Save,
            this.tsmiRepositoryTree_EditEnd_Save_End,
            this.tsmiRepositoryTree_EditEnd_Save_None,
            this.toolStripMenuItem2,
            this.tsmiRepositoryTree_Edit_Add,
            this.toolStripMenuItem6,
            this.作業フォルダを開くToolStripMenuItem,
            this.最新に更新ToolStripMenuItem,
            this.toolStripMenuItem13,
            this.情報ToolStripMenuItem});
            this.PopupMenu_Repository_EditRoot.Name = "meuTree";
            this.PopupMenu_Repository_EditRoot.Size = new System.Drawing.Size(197, 176);
            this.PopupMenu_Repository_EditRoot.Click += new System.EventHandler(this.PopupMenu_Repository_EditRoot_Click);
            // 
            // tsmiRepositoryTree_EditEnd_Save
            // 
            this.tsmiRepositoryTree_EditEnd_Save.Name = "tsmiRepositoryTree_EditEnd_Save";
            this.tsmiRepositoryTree_EditEnd_Save.Size = new System.Drawing.Size(196, 22);
            this.tsmiRepositoryTree_EditEnd_Save.Tag = "保存する";
            this.tsmiRepositoryTree_EditEnd_Save.Text = "保存する";
            this.tsmiRepositoryTree_EditEnd_Save.Click += new System.EventHandler(this.PopupMenu_Repository_EditRoot_Click);
            // 
            // tsmiRepositoryTree_EditEnd_Save_End
            // 
            this.tsmiRepositoryTree_EditEnd_Save_End.Name = "tsmiRepositoryTree_EditEnd_Save_End";
            this.tsmiRepositoryTree_EditEnd_Save_End.Size = new System.Drawing.Size(196, 22);
            this.tsmiRepositoryTree_EditEnd_Save_End.Tag = "保存して終了する";
            this.tsmiRepositoryTree_EditEnd_Save_End.Text = "保存して終了する";
            this.tsmiRepositoryTree_EditEnd_Save_End.Click += new System.EventHandler(this.PopupMenu_Repository_EditRoot_Click);
            // 
            // tsmiRepositoryTree_EditEnd_Save_None
            // 
            this.tsmiRepositoryTree_EditEnd_Save_None.Name = "tsmiRepositoryTree_EditEnd_Save_None";
            this.tsmiRepositoryTree_EditEnd_Save_None.Size = new System.Drawing.Size(196, 22);
            this.tsmiRepositoryTree_EditEnd_Save_None.Tag = "保存しないで終了する";
            this.tsmiRepositoryTree_EditEnd_Save_None.Text = "保存しないで終了する";
            this.tsmiRepositoryTree_EditEnd_Save_None.Click += new System.EventHandler(this.PopupMenu_Repository_EditRoot_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(193, 6);
            // 
            // tsmiRepositoryTree_Edit_Add
            // 
            this.tsmiRepositoryTree_Edit_Add.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem2,
            this.フォルダToolStripMenuItem1,
            this.新しいフォルダToolStripMenuItem1,
            this.toolStripMenuItem8,
            this.作業フォルダを検索して追加ToolStripMenuItem});
            this.tsmiRepositoryTree_Edit_Add.Name = "tsmiRepositoryTree_Edit_Add";
            this.tsmiRepositoryTree_Edit_Add.Size = new System.Drawing.Size(196, 22);
            this.tsmiRepositoryTree_Edit_Add.Text = "追加";
            // 
            // ファイルToolStripMenuItem2
            // 
            this.ファイルToolStripMenuItem2.Name = "ファイルToolStripMenuItem2";
            this.ファイルToolStripMenuItem2.Size = new System.Drawing.Size(232, 22);
            this.ファイルToolStripMenuItem2.Tag = "ファイルの追加";
            this.ファイルToolStripMenuItem2.Text = "ファイル";
            this.ファイルToolStripMenuItem2.Click += new System.EventHandler(this.PopupMenu_Repository_EditRoot_Click);
            // 
            // フォルダToolStripMenuItem1
            // 
            this.フォルダToolStripMenuItem1.Name = "フォルダToolStripMenuItem1";
            this.フォルダToolStripMenuItem1.Size = new System.Drawing.Size(232, 22);
            this.フォルダToolStripMenuItem1.Tag = "フォルダの追加";
            this.フォルダToolStripMenuItem1.Text = "フォルダ";
            this.フォルダToolStripMenuItem1.Click += new System.EventHandler(this.PopupMenu_Repository_EditRoot_Click);
            // 
            // 新しいフォルダToolStripMenuItem1
            // 
            this.新しいフォルダToolStripMenuItem1.Name = "新しいフォルダToolStripMenuItem1";
            this.新しいフォルダToolStripMenuItem1.Size = new System.Drawing.Size(232, 22);
            this.新しいフォルダToolStripMenuItem1.Tag = "フォルダの作成";
            this.新しいフォルダToolStripMenuItem1.Text = "新しいフォルダ";
            this.新しいフォルダToolStripMenuItem1.Click += new System.EventHandler(this.PopupMenu_Repository_EditRoot_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(229, 6);
            // 
            // 作業フォルダを検索して追加ToolStripMenuItem
            // 
            this.作業フォルダを検索して追加ToolStripMenuItem.Name = "作業フォルダを検索して追加ToolStripMenuItem";
            this.作業フォルダを検索して追加ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.作業フォルダを検索して追加ToolStripMenuItem.Tag = "作業フォルダを検索して追加";
            this.作業フォルダを検索して追加ToolStripMenuItem.Text = "作業フォルダを検索して追加";
            this.作業フォルダを検索して追加ToolStripMenuItem.Click += new System.EventHandler(this.PopupMenu_Repository_EditRoot_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(193, 6);
            // 
            // 作業フォルダを開くToolStripMenuItem
            // 
            this.作業フォルダを開くToolStripMenuItem.Name = "作業フォルダを開くToolStripMenuItem";
            this.作業フォルダを開くToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.作業フォルダを開くToolStripMenuItem.Tag = "作業フォルダを開く";
            this.作業フォルダを開くToolStripMenuItem.Text = "作業フォルダを開く";
            this.作業フォルダを開くToolStripMenuItem.Click += new System.EventHandler(this.PopupMenu_Repository_EditRoot_Click);
            // 
            // 最新に更新ToolStripMenuItem
            // 
            this.最新に更新ToolStripMenuItem.Name = "最新に更新ToolStripMenuItem";
            this.最新に更新ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.最新に更新ToolStripMenuItem.Tag = "最新に更新";
            this.最新に更新ToolStripMenuItem.Text = "最新に更新";
            this.最新に更新ToolStripMenuItem.Click += new System.EventHandler(this.PopupMenu_Repository_EditRoot_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(193, 6);
            // 
            // 情報ToolStripMenuItem
            // 
            this.情報ToolStripMenuItem.Name = "情報ToolStripMenuItem";
            this.情報ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.情報ToolStripMenuItem.Tag = "情報";
            this.情報ToolStripMenuItem.Text = "情報";
            this.情報ToolStripMenuItem.Click += new System.EventHandler(this.PopupMenu_Repository_EditRoot_Click);
            // 
            // PopupMenu_Repository_Root
            // 
            this.PopupMenu_Repository_Root.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripSeparator5,
            this.削除ToolStripMenuItem2,
            this.編集ToolStripMenuItem,
            this.toolStripSeparator6,
            this.toolStripMenuItem14,
            this.toolStripMenuItem10,
            this.toolStripMenuItem15});
            this.PopupMenu_Repository_Root.Name = "meuTree";
            this.PopupMenu_Repository_Root.Size = new System.Drawing.Size(209, 176);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItem3.Tag = "最新のデータを取得する";
            this.toolStripMenuItem3.Text = "最新のデータを取得する";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.PopupMenu_Repository_Root_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItem4.Tag = "過去のデータを取得する";
            this.toolStripMenuItem4.Text = "過去のデータを取得する";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.PopupMenu_Repository_Root_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(205, 6);
            // 
            // 削除ToolStripMenuItem2
            // 
            this.削除ToolStripMenuItem2.Name = "削除ToolStripMenuItem2";
            this.削除ToolStripMenuItem2.Size = new System.Drawing.Size(208, 22);
            this.削除ToolStripMenuItem2.Tag = "削除";
            this.削除ToolStripMenuItem2.Text = "削除";
            this.削除ToolStripMenuItem2.Click += new System.EventHandler(this.PopupMenu_Repository_Root_Click);
            // 
            // 編集ToolStripMenuItem
            // 
            this.編集ToolStripMenuItem.Name = "編集ToolStripMenuItem";
            this.編集ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.編集ToolStripMenuItem.Tag = "編集";
            this.編集ToolStripMenuItem.Text = "編集";
            this.編集ToolStripMenuItem.Click += new System.EventHandler(this.PopupMenu_Repository_Root_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(205, 6);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItem14.Tag = "データ出力";
            this.toolStripMenuItem14.Text = "データ出力";
            this.toolStripMenuItem14.Click += new System.EventHandler(this.PopupMenu_Repository_Root_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(205, 6);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItem15.Tag = "情報";
            this.toolStripMenuItem15.Text = "情報";
            this.toolStripMenuItem15.Click += new System.EventHandler(this.PopupMenu_Repository_Root_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 557);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.Menu_Main);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.Menu_Main;
            this.Name = "frmMain";
            this.Text = "iDAM";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Menu_Main.ResumeLayout(false);
            this.Menu_Main.PerformLayout();
            this.PopupMenu_Repository_Edit.ResumeLayout(false);
            this.ToolBar_Edit.ResumeLayout(false);
            this.ToolBar_Edit.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.PopupMenu_Edit.ResumeLayout(false);
            this.PopupMenu_Repository_Property.ResumeLayout(false);
            this.PopupMenu_Repository_EditRoot.ResumeLayout(false);
            this.PopupMenu_Repository_Root.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip Menu_Main;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ベルプToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip PopupMenu_Repository_Edit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem tsmiMenuMain_SaveFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiMenuMain_OpenFile;
        private System.Windows.Forms.ToolStripMenuItem リポジトリToolStripMenuItem1;
        private System.Windows.Forms.ToolStrip ToolBar_Edit;
        private System.Windows.Forms.ToolStripButton tsbDirectoryAdd;
        private System.Windows.Forms.ToolStripButton tsbShortCutAdd;
        private System.Windows.Forms.ToolStripButton tsbRepositoryAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbUp;
        private System.Windows.Forms.ToolStripButton tsbDown;
        private System.Windows.Forms.ToolStripButton tsbLeft;
        private System.Windows.Forms.ToolStripButton tsbRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ContextMenuStrip PopupMenu_Edit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 名前の変更ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 削除ToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip PopupMenu_Repository_Property;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ContextMenuStrip PopupMenu_Repository_EditRoot;
        private System.Windows.Forms.ToolStripMenuItem tsmiRepositoryTree_EditEnd_Save;
        private System.Windows.Forms.ToolStripMenuItem tsmiRepositoryTree_EditEnd_Save_None;
        private System.Windows.Forms.ToolStripMenuItem tsmiRepositoryTree_EditEnd_Save_End;
        private iDAM.Tree.TreeViewEx TreeView;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 追加ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem フォルダToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新しいフォルダToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiRepositoryTree_Edit_Add;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem フォルダToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 新しいフォルダToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip PopupMenu_Repository_Root;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem 最新に更新ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 作業フォルダを開くToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiRepository_Property_Export;
        private System.Windows.Forms.ToolStripSeparator tsmiRepository_Property_Separator;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem 情報ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 情報ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiRepositoryFind;
        private System.Windows.Forms.ToolStripMenuItem tsmiMenuMain_New;
        private System.Windows.Forms.ToolStripSeparator tsmiMenuMain_Separator;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem 作業フォルダを検索して追加ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 削除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 編集ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem 削除ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem ライセンスToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ユーザー情報の作成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem ライセンス設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ライセンス確認ToolStripMenuItem;
    }
}
