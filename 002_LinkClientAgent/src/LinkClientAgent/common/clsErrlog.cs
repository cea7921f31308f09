/*
 * Keeps one shared log file in the settings folder, opened in append mode. Start must be called
 * before WriteLog records anything. Before Start, after Close, or when opening failed, WriteLog
 * silently drops the line. The lock serializes opening, writing and closing across threads. owner
 * only serves as the parent of the message box shown in debug mode.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LinkClientAgent
{
    /// <summary>
    /// エラーログの出力
    /// </summary>
    public static class clsErrlog
    {
        #region "私有フィールド"
        private static StreamWriter m_swLog = null;
        private static readonly object m_objLock = new object();
        #endregion

        /// <summary>
        /// メッセージを表示するフォーム
        /// </summary>
        public static IWin32Window owner = null;

        /// <summary>
        /// ログファイルのパス
        /// </summary>
        public static string GetLogFullPath()
        {
            return Path.Combine(tools.GetSettingPath(), "ErrLog.log");
        }

        /// <summary>
        /// ログファイルを開く
        /// </summary>
        public static void Start()
        {
            lock (m_objLock)
            {
                try
                {
                    tools.SafeCreateDirectory(tools.GetSettingPath());
                    // The file is opened in append mode as UTF-8 without a BOM. AutoFlush sends
                    // each line to the file at once instead of waiting for Close.
                    m_swLog = new StreamWriter(GetLogFullPath(), true, new UTF8Encoding(false));
                    m_swLog.AutoFlush = true;
                }
                catch
                {
                    // An open failure turns logging off instead of throwing to the caller.
                    m_swLog = null;
                }
            }
        }

        /// <summary>
        /// ログに日時・メソッドとメッセージを追記する(デバッグ時は画面にも表示する)
        /// </summary>
        public static void WriteLog(string message, string method, bool debug)
        {
            lock (m_objLock)
            {
                if (m_swLog != null)
                {
                    // Each entry is one line: a timestamp, the method and the message, separated
                    // by tabs.
                    m_swLog.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + method + "\t" + message);
                }
            }
            // The message box is shown outside the lock, so a modal dialog does not block other
            // threads that are writing log lines.
            if (debug)
            {
                CustomMessageBox.Show(owner, message, method, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ログファイルを閉じる
        /// </summary>
        public static void Close()
        {
            lock (m_objLock)
            {
                if (m_swLog != null)
                {
                    m_swLog.Close();
                    // Clearing the writer makes later WriteLog calls skip the file until Start is
                    // called again.
                    m_swLog = null;
                }
            }
        }
    }
}
