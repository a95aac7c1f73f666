/*
 * Dialog that edits a folder's name and picks its image from a list supplied by the caller.
 * SetImageNameList must be called before ImageName is set, because the setter selects by position
 * in that list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace iDAM.Tree
{
    /// <summary>
    /// フォルダの追加・編集
    /// </summary>
    public partial class frmDirectoryNodeEdit : Form
    {
        public frmDirectoryNodeEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォルダ名
        /// </summary>
        public string DirectoryName
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }

        /// <summary>
        /// 画像の名前（一覧にない名前は先頭のデフォルトになる）
        /// </summary>
        public string ImageName
        {
            // With a DropDownList combo this is the selected item's text, or empty when nothing is
            // selected.
            get { return cmbImage.Text; }
            // IndexOf gives -1 for an unknown name, which Max turns into 0; with an empty list,
            // index 0 throws.
            set { cmbImage.SelectedIndex = Math.Max(0, cmbImage.Items.IndexOf(value)); }
        }

        /// <summary>
        /// 選択できる画像の一覧を設定（先頭がデフォルト）
        /// </summary>
        public void SetImageNameList(List<string> ImageNameList)
        {
            // Clearing also drops the current selection, so ImageName must be set again
            // afterwards.
            cmbImage.Items.Clear();
            cmbImage.Items.AddRange(ImageNameList.ToArray());
        }
    }
}
