namespace iDAM.Tree
{
    partial class frmShortCutNodeEdit
    {
        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.lblPath = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(12, 69);
            this.lblPath.Name = "lblPath";
            this.lblPath.Text = "パス";
            // 
            // txtPath
            // 
            this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPath.Location = new System.Drawing.Point(60, 66);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(298, 19);
            this.txtPath.TabIndex = 2;
            // 
            // frmShortCutNodeEdit
            // 
            this.ClientSize = new System.Drawing.Size(370, 137);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.txtPath);
            this.Name = "frmShortCutNodeEdit";
            this.Text = "ショートカット";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Label lblPath;
        protected System.Windows.Forms.TextBox txtPath;
    }
}
