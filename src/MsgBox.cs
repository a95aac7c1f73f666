/*
 * Single wrapper through which the forms show MessageBox dialogs owned by a given window.
 */
using System.Windows.Forms;

namespace iDAM
{
    /// <summary>
    /// メッセージボックス
    /// </summary>
    static class MsgBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
