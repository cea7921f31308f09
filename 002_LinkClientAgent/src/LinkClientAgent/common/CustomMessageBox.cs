/*
 * Wraps MessageBox.Show so callers can pass an owner window that may be null. The shorter overload
 * fixes the default button to the first one and forwards to the longer overload.
 */
using System.Windows.Forms;

namespace LinkClientAgent
{
    /// <summary>
    /// 親フォームの上に表示するメッセージボックス
    /// </summary>
    public static class CustomMessageBox
    {
        /// <summary>
        /// 親フォームの上にメッセージボックスを表示する
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 親フォームの上にメッセージボックスを表示する(既定のボタン指定)
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // With no owner, the overload that takes no parent window is used, so the box still
            // appears instead of the call failing on a null owner.
            if (owner == null)
            {
                return MessageBox.Show(text, caption, buttons, icon, defaultButton);
            }
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
