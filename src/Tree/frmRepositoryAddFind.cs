/*
 * Dialog that shows candidate paths as a checklist and returns the ones the user checks.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace iDAM.Tree
{
    /// <summary>
    /// 作業フォルダを検索して追加
    /// </summary>
    public partial class frmRepositoryAddFind : Form
    {
        public frmRepositoryAddFind()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 追加できるパス（作業フォルダからの相対パス）を表示する
        /// </summary>
        public void SetFindPath(List<string> FindList)
        {
            clbPath.Items.Clear();
            // Paths are shown in the given order, all unchecked; CheckOnClick lets one click
            // toggle an item.
            clbPath.Items.AddRange(FindList.ToArray());
        }

        /// <summary>
        /// 選択された追加するパス
        /// </summary>
        public List<string> AddPathList
        {
            get
            {
                // A new list is built on each read, so changing it does not affect the dialog; it
                // is empty if nothing is checked.
                List<string> AddPathList = new List<string>();
                // CheckedItems follows display order, not the order in which items were checked.
                foreach (object item in clbPath.CheckedItems)
                {
                    AddPathList.Add(item.ToString());
                }
                return AddPathList;
            }
        }
    }
}
