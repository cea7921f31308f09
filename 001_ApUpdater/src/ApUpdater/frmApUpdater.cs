/*
 * Runs a self-update for another application as soon as the form loads. It reads the target file
 * name, process ID, wait time and an optional restart argument from the command line. If a zip
 * named after that file exists in the startup folder, it waits for or kills the running copy, sets
 * the old executable aside, extracts the zip, then restarts the application.
 * GetProcessesByFileName supplies the processes to kill when no process ID was given. Any
 * exception ends with the form closing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Windows.Forms;

namespace ApUpdater
{
    public partial class frmApUpdater : Form
    {
        /// <summary>
        /// Restart argument taken from a "-Arg '...'" word. It is either empty or begins with a
        /// space, and the empty check later chooses which Process.Start overload is used.
        /// </summary>
        private string m_strArgument;
        public frmApUpdater()
        {
            InitializeComponent();
        }

        private void frmApUpdater_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = Properties.Resources.Gear;
                String strAppName = "LinkClientAgent.exe";
                int intCount = 0;
                int intAppId = -1;
                int intWaitMilSec = 0;
                this.m_strArgument = string.Empty;
                // コマンドライン引数から起動したアプリケーションのプロセスIDと待ち時間を取得
                foreach (String strWord in Environment.GetCommandLineArgs())
                {
                    // Position 0 is the updater's own path, so it is skipped. Positions 1 to 3 are
                    // the target file name, process ID and wait time. A failed TryParse writes 0,
                    // so a non-numeric ID becomes 0, not -1.
                    switch (intCount)
                    {
                        case 0:
                            break;
                        case 1:
                            strAppName = strWord;
                            break;
                        case 2:
                            int.TryParse(strWord, out intAppId);
                            break;
                        case 3:
                            int.TryParse(strWord, out intWaitMilSec);
                            break;
                        default:
                            // Example: "-Arg 'abc '" becomes "abc '" after Substring(6), then "abc
                            // " after dropping the last character, "abc" after Trim, and finally "
                            // abc".
                            if (strWord.StartsWith("-Arg '") && strWord.EndsWith("'"))
                            {
                                this.m_strArgument = strWord.Substring(6); // 先頭から6文字分を切り出し
                                this.m_strArgument = " " + this.m_strArgument.Substring(0, this.m_strArgument.Length - 1).Trim(); // 末尾から1文字分を切り出し&値の前後から余計なスペースを除去&先頭にスペースを付与
                            }
                            break;
                    }
                    intCount++;
                }
                string strZipFile = string.Empty;
                string strOldAppFile = string.Empty;
                // The zip shares the executable's name, so "LinkClientAgent.exe" looks for
                // "LinkClientAgent.zip" in the startup folder. Without that zip, the form just
                // closes.
                strZipFile = Path.Combine(Application.StartupPath, strAppName.Replace(".exe", ".zip"));
                strOldAppFile = Path.Combine(Application.StartupPath, strAppName);
                if (File.Exists(strZipFile))
                {
                    // プロセス終了待ち時間
                    if (intWaitMilSec == 0)
                    {
                        // A missing or unparseable wait time falls back to 10000 ms. The same
                        // value limits waiting for both the given process and any killed ones.
                        intWaitMilSec = 10000;
                    }
                    if (intAppId != -1)
                    {
                        // プロセスIDが取得できた場合
                        Process process;
                        try
                        {
                            // GetProcessById throws ArgumentException when no process has that ID,
                            // for example because it already exited. The wait is then skipped and
                            // replacement proceeds.
                            process = Process.GetProcessById(intAppId);
                        }
                        catch (ArgumentException)
                        {
                            process = null;
                        }

                        if (process != null)
                        {
                            // 万が一の時のタイムアウト時間の設定により、確認メッセージが表示されるまでにタイムラグがある
                            if (!process.WaitForExit(intWaitMilSec)) // プロセスの終了待ち
                            {
                                // Throwing here reaches the outer catch, which closes the form
                                // without touching any files.
                                MessageBox.Show("アプリケーションが終了しませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                throw new Exception("アプリケーションが終了しませんでした。");
                            }
                            process.Close();
                        }
                    }
                    else
                    {
                        // プロセスIDが取得できない場合、ファイル名から取得
                        foreach (Process process in GetProcessesByFileName(strAppName, strOldAppFile))
                        {
                            // Processes found by path are killed rather than awaited, but
                            // WaitForExit still confirms they are gone before the files are
                            // replaced.
                            process.Kill();
                            if (!process.WaitForExit(intWaitMilSec)) // プロセスの終了待ち
                            {
                                MessageBox.Show("アプリケーションが終了しませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                throw new Exception("アプリケーションが終了しませんでした。");
                            }
                            process.Close();
                        }
                    }
                    try
                    {
                        // zipファイル解凍
                        if (File.Exists(strOldAppFile))
                        {
                            // The rename frees the executable's name, because the two-argument
                            // ExtractToDirectory throws if a target file already exists. It also
                            // leaves a backup to restore on failure.
                            File.Move(strOldAppFile, strOldAppFile + "_back");
                        }
                        ZipFile.ExtractToDirectory(strZipFile, System.Windows.Forms.Application.StartupPath);
                        File.Delete(strOldAppFile + "_back");
                        File.Delete(strZipFile);
                        if (!m_strArgument.Equals(string.Empty))
                        {
                            Process.Start(strAppName, m_strArgument);
                        }
                        else
                        {
                            Process.Start(strAppName);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The backup is moved back only when no executable took its place. If
                        // extraction already wrote a new executable and something later failed,
                        // the "_back" file remains.
                        if (!File.Exists(strOldAppFile) && File.Exists(strOldAppFile + "_back"))
                        {
                            File.Move(strOldAppFile + "_back", strOldAppFile);
                        }
                        MessageBox.Show("アプリケーションの更新に失敗しました。" + System.Environment.NewLine + intAppId.ToString()
                                                                           + System.Environment.NewLine + intWaitMilSec.ToString()
                                                                           + System.Environment.NewLine + ex.Message
                                                                           + System.Environment.NewLine + strZipFile
                                                                           + System.Environment.NewLine + strOldAppFile, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Rethrowing after the message sends control to the outer catch, which
                        // closes the form.
                        throw new Exception("アプリケーションの更新に失敗しました。");
                    }

                    this.Close();
                }
                else
                {
                    this.Close();
                }
            }
            catch
            {
                this.Close();
            }


        }

        /// <summary>
        /// ファイル名で指定したアプリケーションのプロセスを取得する
        /// </summary>
        /// <param name="searchFileName">Filenameなら'Hoge.exe'を指定する</param>
        /// <param name="searchFullPathName">FullPathNameは'C:\Hoge\Hoge.exe'を指定できる</param>
        /// <returns></returns>
        public static System.Diagnostics.Process[] GetProcessesByFileName(string searchFileName, string searchFullPathName)
        {
            ArrayList hitProcessArrayList = new ArrayList();

            // Backslashes and single quotes are escaped so the name can sit inside the WQL string
            // literal below.
            string escapedFileName = searchFileName.Replace("\\", "\\\\").Replace("'", "\\'");

            // "\\\\" yields an escaped backslash in WQL, so LIKE matches any ExecutablePath ending
            // in a backslash followed by the file name, in any folder.
            ManagementObjectSearcher mosProcess = new ManagementObjectSearcher(
                string.Format("SELECT * FROM Win32_Process WHERE ExecutablePath LIKE '%\\\\{0}'", escapedFileName));
            ManagementObjectCollection mocProcess = mosProcess.Get();

            foreach (ManagementObject moProcess in mocProcess)
            {
                // The LIKE filter is broad, so only an exact full-path match is kept. A null
                // ExecutablePath never matches.
                if (searchFullPathName.Equals(moProcess["ExecutablePath"]))
                {
                    int processId = System.Convert.ToInt32(moProcess["ProcessId"]);
                    hitProcessArrayList.Add(System.Diagnostics.Process.GetProcessById(processId));
                }
                moProcess.Dispose();
            }
            mocProcess.Dispose();
            mosProcess.Dispose();

            // Returns an empty array when nothing matched.
            return (System.Diagnostics.Process[])hitProcessArrayList.ToArray(typeof(System.Diagnostics.Process));

        }
    }
}
