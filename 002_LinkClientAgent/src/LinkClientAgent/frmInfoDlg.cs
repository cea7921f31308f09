/*
 * Shows a message dialog with a system icon, a title and the text of one or more
 * clsConnect.ResponseDetailInfo entries, and can save the same text to a log file. A six-argument
 * constructor stores the message, the title, either one entry or a list, the icon and a debug
 * flag, and sets the owner. The Load handler then draws the icon, fills the read-only text box and
 * centres the dialog over its owner. SetResDetailInfo and ExportResDetailInfo write an entry's
 * fields in the same order, and the debug flag adds the message and response fields to both the
 * screen and the file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LinkClientAgent
{
    public partial class frmInfoDlg : Form
    {
        #region private メンバ変数

        /// <summary>
        /// Set by the six-argument constructors and read by Load and the export button; each of
        /// those constructors sets exactly one of m_rdi and m_lRdi and leaves the other null.
        /// </summary>
        private string m_strMessage;
        private string m_strTitle;
        private clsConnect.ResponseDetailInfo m_rdi;
        private List<clsConnect.ResponseDetailInfo> m_lRdi;
        private MessageBoxIcon m_mbi;
        private bool m_boolDebug;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Debugとかのないダイアログ
        /// </summary>
        public frmInfoDlg()
        {
            // Sets up only the controls and leaves every field unset, while Load and the export
            // button read those fields.
            this.InitializeComponent();
        }

        /// <summary>
        /// Dialog for a single response entry. Load reads this.Owner on both platforms to centre
        /// the dialog, so owner is expected to be a form, not null.
        /// </summary>
        public frmInfoDlg(
           string strMessage
           , string strTitle
           , clsConnect.ResponseDetailInfo rdi
           , MessageBoxIcon mbi
           , bool boolDebug
           , Form owner)
        {
            this.InitializeComponent();

            m_strMessage = strMessage;
            m_strTitle = strTitle;
            m_rdi = rdi;
            m_lRdi = null;
            m_mbi = mbi;
            m_boolDebug = boolDebug;

            this.Owner = owner;
        }

        /// <summary>
        /// Same as the single-entry constructor but takes a list, which Load shows entry by entry
        /// in list order.
        /// </summary>
        public frmInfoDlg(
            string strMessage
            , string strTitle
            , List<clsConnect.ResponseDetailInfo> lRdi
            , MessageBoxIcon mbi
            , bool boolDebug
            , Form owner)
        {
            this.InitializeComponent();

            m_strMessage = strMessage;
            m_strTitle = strTitle;
            m_rdi = null;
            m_lRdi = lRdi;
            m_mbi = mbi;
            m_boolDebug = boolDebug;

            this.Owner = owner;
        }

        #endregion

        #region フォームのコントロールイベント処理

        private void frmInfoDlg_Load(object sender, EventArgs e)
        {
            // アイコン画像の描画
            Bitmap _bitmap = new Bitmap(this.picIcon.Width, this.picIcon.Height);
            Graphics _graphics = Graphics.FromImage(_bitmap);

            // Asterisk, Hand and Stop, and Exclamation share values with Information, Error and
            // Warning, so they match these cases too; Question and None leave the bitmap blank.
            switch (m_mbi)
            {
                case MessageBoxIcon.Error:
                {
                    _graphics.DrawIcon(SystemIcons.Error, 0, 0);
                    break;
                }
                case MessageBoxIcon.Information:
                {
                    _graphics.DrawIcon(SystemIcons.Information, 0, 0);
                    break;
                }
                case MessageBoxIcon.Warning:
                {
                    _graphics.DrawIcon(SystemIcons.Exclamation, 0, 0);
                    break;
                }
            }
            _graphics.Dispose();

            this.picIcon.Image = _bitmap;
            
            // タイトルの設定
            base.Text = m_strTitle;
			
            // メッセージの設定
            if (!m_strMessage.Equals(string.Empty))
            {
                // The trailing line break makes the entry details start on a new line; an empty
                // message adds nothing.
                this.rtbMessage.AppendText(m_strMessage + Environment.NewLine);
            }

            // メッセージ詳細情報
            if (m_rdi != null)
            {
                // m_rdi is checked first, so the list is used only when no single entry was given.
                this.SetResDetailInfo(m_rdi);
            }
            else if (m_lRdi != null)
            {
                foreach (clsConnect.ResponseDetailInfo rdi in m_lRdi)
                {
                    this.SetResDetailInfo(rdi);
                }
            }

            // GetWindowRect and SetWindowPos are Windows calls, so other platforms centre the
            // dialog from the forms' own bounds; for an owner at Left 100 with Width 800 and a
            // dialog Width of 460, x is 100 + (800 - 460) / 2 = 270.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // Win32 API の無い環境(Mono)では親フォームの中央に置く
                this.Location = new Point(this.Owner.Left + (this.Owner.Width - this.Width) / 2, this.Owner.Top + (this.Owner.Height - this.Height) / 2);
                return;
            }
            // Both rectangles are in screen coordinates and include the window frame, so the
            // dialog is centred by the outer sizes of both windows.
            Win32Native.RECT ownerRect = Win32Native.GetWindowRect(this.Owner.Handle);
            Win32Native.RECT childRect = Win32Native.GetWindowRect(this.Handle);

            // 左上のポジションを指定
            int x = ownerRect.Left + (ownerRect.Width - childRect.Width) / 2;
            int y = ownerRect.Top + (ownerRect.Height - childRect.Height) / 2;

            // このフォーム自身の場所を移動する
            Win32Native.SetWindowPos(this.Handle, x, y);
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ExportLogボタンクリック
        /// </summary>
        private void btnExportLog_Click(object sender, EventArgs e)
        {
            // Stays empty when the save dialog is cancelled, and the check after the dialog uses
            // that to stop.
            string strFileName = string.Empty;

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Title = "ログ保存";
                sfd.Filter = "ログファイル|*.log";
                // The suggested name is the first entry's filename, an underscore, a 14-digit
                // yyyyMMddHHmmss timestamp and .log. It uses the single entry when one is set,
                // otherwise the first item of the list.
                sfd.FileName = (m_rdi != null ? m_rdi.filename : m_lRdi[0].filename) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    strFileName = sfd.FileName;
                }
            }

            if (strFileName.Equals(string.Empty))
            {
                return;
            }

            // Removing an existing file makes the append-mode writer below start from an empty
            // file instead of adding to the old log.
            if (File.Exists(strFileName))
            {
                File.Delete(strFileName);
            }

            try
            {
                // The writer closes at the end of the using block, so all text is flushed before
                // the success box is shown.
                using (StreamWriter sw = new StreamWriter(strFileName, true, Encoding.GetEncoding("Shift_JIS")))
                {
                    // メッセージ詳細情報
                    if (m_rdi != null)
                    {
                        this.ExportResDetailInfo(m_rdi, sw);
                    }
                    else if (m_lRdi != null)
                    {
                        foreach (clsConnect.ResponseDetailInfo rdi in m_lRdi)
                        {
                            this.ExportResDetailInfo(rdi, sw);
                        }
                    }
                }
                CustomMessageBox.Show(
                    this
                    , "ログの出力に成功しました。"
                    , "処理完了"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk);
            }
            catch
            {
                // Any exception from opening or writing the file is reported only through this
                // error box.
                CustomMessageBox.Show(
                    this
                    , "ログの出力に失敗しました。"
                    , "エラー"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// メッセージ詳細情報
        /// </summary>
        private void SetResDetailInfo(clsConnect.ResponseDetailInfo rdi)
        {
            // Status
            if (rdi.status != null)
            {
                // Fields are appended in a fixed order: status, then message in debug mode, body,
                // response in debug mode, and other. Null fields are skipped, and each field shown
                // ends with a line break.
                this.rtbMessage.AppendText(rdi.status + Environment.NewLine);
            }

            // Debug時は出力
            if (m_boolDebug)
            {
                // メッセージ
                if (rdi.message != null)
                {
                    this.rtbMessage.AppendText(rdi.message + Environment.NewLine);
                }
            }

            // 本文
            if (rdi.body != null)
            {
                this.rtbMessage.AppendText(rdi.body + Environment.NewLine);
            }

            // Debug時は出力
            if (m_boolDebug)
            {
                // レスポンス
                if (rdi.response != null)
                {
                    this.rtbMessage.AppendText(rdi.response + Environment.NewLine);
                }
            }

            // その他(複写された場合のメッセージが入る)
            if (rdi.other != null)
            {
                this.rtbMessage.AppendText(rdi.other + Environment.NewLine);
            }
        }

        /// <summary>
        /// メッセージ詳細情報
        /// </summary>
        private void ExportResDetailInfo(clsConnect.ResponseDetailInfo rdi, StreamWriter sw)
        {
            // エラーメッセージ
            if (!m_strMessage.Equals(string.Empty))
            {
                // The dialog's top message is written again before every entry, so a list of three
                // entries repeats it three times in the file.
                sw.WriteLine(m_strMessage + Environment.NewLine);
            }

            // Status
            if (rdi.status != null)
            {
                // WriteLine already ends the line, so the extra NewLine leaves a blank line after
                // each field. The order and the debug-only fields match SetResDetailInfo, so the
                // file reads like the dialog text.
                sw.WriteLine(rdi.status + Environment.NewLine);
            }

            // Debug時は出力
            if (m_boolDebug)
            {
                // メッセージ
                if (rdi.message != null)
                {
                    sw.WriteLine(rdi.message + Environment.NewLine);
                }
            }

            // 本文
            if (rdi.body != null)
            {
                sw.WriteLine(rdi.body + Environment.NewLine);
            }

            // Debug時は出力
            if (m_boolDebug)
            {
                // レスポンス
                if (rdi.response != null)
                {
                    sw.WriteLine(rdi.response + Environment.NewLine);
                }
            }

            // その他(複写された場合のメッセージが入る)
            if (rdi.other != null)
            {
                sw.WriteLine(rdi.other + Environment.NewLine);
            }
        }

        #endregion

        #region Win32 API
        /// <summary>
        /// Thin wrappers over user32 and kernel32 calls; the public wrappers supply fixed
        /// arguments, so callers pass only handles, positions and hook callbacks.
        /// </summary>
        private static class Win32Native
        {
            /// <summary>
            /// The first four fields follow the layout of the Win32 RECT that GetWindowRect fills;
            /// Windows does not set Width and Height, and the wrapper computes them.
            /// </summary>
            public struct RECT
            {
                public int Left;
                public int Top;
                public int Right;
                public int Bottom;
                public int Width;
                public int Height;
            }

            private const int GWL_HINSTANCE = (-6);

            [DllImport("user32.dll")]
            private static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);

            public static IntPtr GetWindowHInstance(IntPtr hWnd)
            {
                return GetWindowLong(hWnd, GWL_HINSTANCE);
            }

            [DllImport("kernel32.dll")]
            public static extern IntPtr GetCurrentThreadId();

            private const int WH_CBT = 5;
            public const int HCBT_ACTIVATE = 5;
            /// <summary>
            /// A HOOKPROC passed to SetWindowsHookEx must stay referenced from managed code while
            /// the hook is installed, because the native side holds only a pointer to it.
            /// </summary>
            public delegate IntPtr HOOKPROC(int nCode, IntPtr wParam, IntPtr lParam);

            [DllImport("user32.dll", SetLastError = true)]
            private static extern IntPtr SetWindowsHookEx(
                int idHook, HOOKPROC lpfn, IntPtr hInstance, IntPtr threadId);
            /// <summary>
            /// This wrapper always installs a WH_CBT hook. HCBT_ACTIVATE is the code the callback
            /// receives when a window is about to be activated, and the hook is removed with
            /// UnhookWindowsHookEx.
            /// </summary>
            public static IntPtr SetWindowsHookEx(HOOKPROC lpfn,
                IntPtr hInstance, IntPtr threadId)
            {
                return SetWindowsHookEx(WH_CBT, lpfn, hInstance, threadId);
            }

            [DllImport("user32.dll", SetLastError = true)]
            public static extern bool UnhookWindowsHookEx(IntPtr hHook);
            [DllImport("user32.dll")]
            public static extern IntPtr CallNextHookEx(
                IntPtr hHook, int nCode, IntPtr wParam, IntPtr lParam);

            [DllImport("user32.dll")]
            private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);
            /// <summary>
            /// Fills the rectangle and then adds its size; a window with Left 100 and Right 560
            /// gets Width 460.
            /// </summary>
            public static RECT GetWindowRect(IntPtr hWnd)
            {
                RECT ret;
                GetWindowRect(hWnd, out ret);
                ret.Width = ret.Right - ret.Left;
                ret.Height = ret.Bottom - ret.Top;
                return ret;
            }

            [DllImport("user32.dll", SetLastError = true)]
            private static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);
            private const uint SWP_NOSIZE = 0x0001;
            private const uint SWP_NOZORDER = 0x0004;
            private const uint SWP_NOACTIVATE = 0x0010;
            /// <summary>
            /// Moves the window only: SWP_NOSIZE ignores the zero width and height, SWP_NOZORDER
            /// ignores the zero insert-after handle, and SWP_NOACTIVATE leaves activation
            /// unchanged.
            /// </summary>
            public static bool SetWindowPos(IntPtr hWnd, int x, int y)
            {
                uint flags = SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE;
                return SetWindowPos(hWnd, 0, x, y, 0, 0, flags);
            }
        }
        #endregion
    }
}
