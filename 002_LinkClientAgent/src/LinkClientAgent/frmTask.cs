/*
 * Runs seven link jobs, three uploads and four downloads, on a schedule. Each JobInfo pairs a
 * setting-file name with factories for its auto-run form and its settings form. On load, each
 * job's settings are read into JobInfo fields, old files may be purged and one grid row is added
 * in list order. A timer then asks IsDue for each job and opens the due job's form modally through
 * RunJob. RunJob copies the form's lsTask results into the log grid and writes log files at the
 * paths GetLogPath picks. Settings are read through the static Instance of the upload or download
 * setting class right after LoadFromXmlFile. A job form that returns Abort stops the whole
 * schedule.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LinkClientAgent
{
    /// <summary>
    /// 自動連携画面
    /// (7つの処理を設定の時刻・間隔で自動実行し、結果を表示してログを書き出す)
    /// </summary>
    public partial class frmTask : Form
    {
        #region "私有フィールド"
        private clsConnect cn;
        /// <summary>自動連携する処理</summary>
        private List<JobInfo> m_lsJob;
        /// <summary>自動連携中か</summary>
        private bool m_blnRunning = false;
        #endregion

        public frmTask(clsConnect clsCn)
        {
            InitializeComponent();
            cn = clsCn;
            // The list order is also the grid row order. CellClick and ShowJob use a row index as
            // a list index, so the two must stay aligned. The second argument marks upload (true)
            // or download (false).
            m_lsJob = new List<JobInfo>
            {
                new JobInfo("発注書を登録(取消)する", true, clsUpTaskSetting.UP_ORDER, c => new frmUploadOrder(c, true), c => new frmUpTaskSetting(c, clsUpTaskSetting.UP_ORDER)),
                new JobInfo("受入情報を登録する", true, clsUpTaskSetting.UP_RECEIVE, c => new frmUploadReceive(c, true), c => new frmUpTaskSetting(c, clsUpTaskSetting.UP_RECEIVE)),
                new JobInfo("検収情報を登録する", true, clsUpTaskSetting.UP_ACCEPT, c => new frmUploadAccept(c, true), c => new frmUpTaskSetting(c, clsUpTaskSetting.UP_ACCEPT)),
                new JobInfo("発注回答納期をダウンロード", false, clsDownTaskSetting.DOWN_ORDER, c => new frmDownloadOrder(c, true), c => new frmDownTaskSetting(c, frmDownTaskSetting.eAutoDownJobType.DownOrder)),
                new JobInfo("受入情報をダウンロード", false, clsDownTaskSetting.DOWN_RECEIVE, c => new frmDownloadReceive(c, true), c => new frmDownTaskSetting(c, frmDownTaskSetting.eAutoDownJobType.DownReceive)),
                new JobInfo("出荷情報をダウンロード", false, clsDownTaskSetting.DOWN_SHIP, c => new frmDownloadShip(c, true), c => new frmDownTaskSetting(c, frmDownTaskSetting.eAutoDownJobType.DownShip)),
                new JobInfo("検収情報をダウンロード", false, clsDownTaskSetting.DOWN_ACCEPT, c => new frmDownloadAccept(c, true), c => new frmDownTaskSetting(c, frmDownTaskSetting.eAutoDownJobType.DownAccept))
            };
        }

        #region "タスク情報"
        /// <summary>
        /// 自動連携で実行した処理の結果
        /// </summary>
        public class TaskInfo
        {
            /// <summary>処理名</summary>
            public string job_name;
            /// <summary>実行日時</summary>
            public string run_datetime;
            /// <summary>結果</summary>
            public string result;
            /// <summary>備考</summary>
            public string notes;
            /// <summary>ファイル名</summary>
            public string file_name;
            /// <summary>ログファイル名</summary>
            public string log_file_name;
            /// <summary>移動先のファイルパス</summary>
            public string moved_file_path;
            /// <summary>警告</summary>
            public string warning;
            /// <summary>詳細ログ</summary>
            public StringBuilder allLog;
        }
        #endregion

        #region "処理情報"
        /// <summary>
        /// 自動連携する処理とその設定(UpTask_/DownTask_ の設定ファイルから読む)
        /// </summary>
        internal class JobInfo
        {
            /// <summary>処理名</summary>
            public string strJobName;
            /// <summary>アップロードか(false:ダウンロード)</summary>
            public bool blnUpload;
            /// <summary>設定ファイル名(Order, Receive など)</summary>
            public string strSettingName;
            /// <summary>自動実行する画面を作る</summary>
            public Func<clsConnect, Form> fnCreate;
            /// <summary>設定画面を作る</summary>
            public Func<clsConnect, Form> fnSetting;
            /// <summary>設定ファイルがあるか</summary>
            public bool blnSetting;
            /// <summary>自動連携するか(AutoLink)</summary>
            public bool blnAuto;
            /// <summary>間隔指定か(false:時刻指定)</summary>
            public bool blnInterval;
            /// <summary>時刻指定の時刻(HH:mm)</summary>
            public List<string> lsTimes = new List<string>();
            /// <summary>間隔指定の間隔</summary>
            public int intInterval;
            /// <summary>間隔の単位が時間か(false:分)</summary>
            public bool blnHour;
            /// <summary>取込済みフォルダ(アップロードのみ)</summary>
            public string strProcessedFolder;
            /// <summary>取込済みのログを出力するか(アップロードのみ)</summary>
            public bool blnProcessedLog;
            /// <summary>エラーフォルダ</summary>
            public string strErrorFolder;
            /// <summary>エラーのログを出力するか</summary>
            public bool blnErrorLog;
            /// <summary>前回の実行日時(時刻指定はこの後の時刻から数える)</summary>
            public DateTime dtLast = DateTime.MinValue;

            public JobInfo() { }

            /// <summary>
            /// Only identity and factories are set here; the schedule and folder fields keep their
            /// defaults until LoadJob copies them from the setting file.
            /// </summary>
            public JobInfo(string strName, bool blnUp, string strSetting, Func<clsConnect, Form> fnForm, Func<clsConnect, Form> fnSettingForm)
            {
                strJobName = strName;
                blnUpload = blnUp;
                strSettingName = strSetting;
                fnCreate = fnForm;
                fnSetting = fnSettingForm;
            }
        }
        #endregion

        #region "イベント"
        private void frmTask_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources.App;
            foreach (JobInfo job in m_lsJob)
            {
                // 保存日数を過ぎたファイルはログイン時(自動連携の開始時)に削除する
                LoadJob(job, true);
                // The cells are the auto checkbox, the job name, the schedule text (filled by
                // ShowJob right after) and the settings button caption.
                dgvJob.Rows.Add(false, job.strJobName, string.Empty, "設定");
                ShowJob(job);
            }
            // Automatic linking starts as soon as the screen opens.
            SetRunning(true, string.Empty);
        }

        private void frmTask_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping here keeps a late tick from opening a job form while the screen is closing.
            tmrTask.Stop();
        }

        /// <summary>
        /// 時刻・間隔になった処理を順に実行する
        /// </summary>
        private void tmrTask_Tick(object sender, EventArgs e)
        {
            // The timer is stopped for the whole pass because ShowDialog pumps messages while a
            // job runs, and a running timer could start another pass inside it. The finally block
            // restarts it only if SetRunning(false) was not called during the pass.
            tmrTask.Stop();
            try
            {
                foreach (JobInfo job in m_lsJob)
                {
                    // The time is taken per job, because an earlier job in the same pass can keep
                    // its modal form open for a long time.
                    DateTime dtNow = DateTime.Now;
                    if (!IsDue(job, dtNow)) continue;
                    // dtLast is set before running, so an interval counts from the start of the
                    // run. A run that throws is still treated as done and is not retried on the
                    // next tick.
                    job.dtLast = dtNow;
                    if (RunJob(job) == DialogResult.Abort)
                    {
                        // 設定「連携を中止する」でエラーになった
                        SetRunning(false, "エラーのため自動連携を中止しました。");
                        break;
                    }
                }
            }
            finally
            {
                if (m_blnRunning) tmrTask.Start();
            }
        }

        /// <summary>
        /// 自動のチェック・設定ボタン
        /// </summary>
        private void dgvJob_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row arrive with RowIndex -1.
            if (e.RowIndex < 0) return;
            JobInfo job = m_lsJob[e.RowIndex];
            if (e.ColumnIndex == colAuto.Index)
            {
                // This writes the new AutoLink value into the setting file rather than only
                // changing the grid.
                SetAutoLink(job, !job.blnAuto);
            }
            else if (e.ColumnIndex == colSetting.Index)
            {
                // 設定中は自動実行しない(設定のインスタンスを共有するため)
                tmrTask.Stop();
                // The settings form works on the same static setting Instance that LoadJob reads,
                // which is why the timer is off here.
                using (Form frm = job.fnSetting(cn))
                {
                    frm.ShowDialog(this);
                }
                // The job is reloaded without purging because the settings form may have saved new
                // values.
                LoadJob(job, false);
                ShowJob(job);
                if (m_blnRunning) tmrTask.Start();
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            SetRunning(!m_blnRunning, string.Empty);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region "スケジュール"
        /// <summary>
        /// 処理を実行する時か
        /// (時刻指定:前回の実行より後で現在までの指定時刻がある、間隔指定:前回の実行から間隔が経過した)
        /// </summary>
        /// <param name="job">処理と設定</param>
        /// <param name="dtNow">現在日時</param>
        internal static bool IsDue(JobInfo job, DateTime dtNow)
        {
            // A job whose AutoLink is off is never due, whatever its schedule.
            if (!job.blnAuto) return false;
            if (job.blnInterval)
            {
                // The interval is in minutes, or multiplied by 60 for hours. For example, 2 hours
                // means 120 minutes after dtLast. Interval jobs start with dtLast at MinValue and
                // are never reset by LoadJob or SetRunning, so they become due on the first tick
                // after being enabled.
                return dtNow >= job.dtLast.AddMinutes(job.intInterval * (job.blnHour ? 60 : 1));
            }
            foreach (string strTime in job.lsTimes)
            {
                TimeSpan tsTime;
                // Entries that do not parse as a time are skipped.
                if (!TimeSpan.TryParse(strTime, out tsTime)) continue;
                // 日付をまたいだ直後のため前日の時刻も見る
                foreach (DateTime dtTime in new[] { dtNow.Date.AddDays(-1) + tsTime, dtNow.Date + tsTime })
                {
                    // Example: time 23:55, dtLast 23:50, and the tick comes at 00:01 the next day.
                    // Yesterday's 23:55 lies between them, so the job is due. Afterwards dtLast is
                    // 00:01, so it does not fire again. Several missed times also produce only one
                    // run.
                    if (job.dtLast < dtTime && dtTime <= dtNow) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// スケジュールの表示文字列
        /// </summary>
        internal static string GetScheduleText(JobInfo job)
        {
            if (!job.blnSetting) return "未設定";
            // For example, an interval of 2 in hours shows as "2時間毎".
            if (job.blnInterval) return job.intInterval + (job.blnHour ? "時間" : "分") + "毎";
            return "時刻指定 " + string.Join(", ", job.lsTimes);
        }
        #endregion

        #region "削除"
        /// <summary>
        /// アップロードの保存日数を過ぎた取込済み・エラーのファイルとログを削除する
        /// </summary>
        internal static void CleanUp(clsUpTaskSetting cf, DateTime dtNow)
        {
            // Processed data files and processed logs in the same folder have separate retention
            // days. The three error-folder patterns all share ErrorDays.
            DeleteOldFiles(cf.ProcessedFolder, "*.Processed", cf.ProcessedFileDays, dtNow);
            DeleteOldFiles(cf.ProcessedFolder, "*.log", cf.ProcessedDays, dtNow);
            foreach (string strPattern in new[] { "*.Error", "*.Warning", "*.log" })
            {
                DeleteOldFiles(cf.ErrorFolder, strPattern, cf.ErrorDays, dtNow);
            }
        }

        /// <summary>
        /// ダウンロードの保存日数を過ぎたエラーログを削除する
        /// </summary>
        internal static void CleanUp(clsDownTaskSetting cf, DateTime dtNow)
        {
            // Download jobs keep only error logs, so this is the only folder and pattern purged
            // for them.
            DeleteOldFiles(cf.ErrorFolder, "*.log", cf.ErrorDays, dtNow);
        }

        /// <summary>
        /// 指定日数以上経過した(更新日時が古い)ファイルを削除する
        /// </summary>
        /// <param name="strFolder">フォルダ(空・無い場合は何もしない)</param>
        /// <param name="strPattern">ファイル名のパターン</param>
        /// <param name="intDays">日数</param>
        /// <param name="dtNow">現在日時</param>
        internal static void DeleteOldFiles(string strFolder, string strPattern, int intDays, DateTime dtNow)
        {
            // A blank or missing folder is skipped silently, so jobs without a folder setting need
            // no special case.
            if (string.IsNullOrEmpty(strFolder) || !Directory.Exists(strFolder)) return;
            foreach (string strFile in Directory.GetFiles(strFolder, strPattern))
            {
                // The cutoff is now minus intDays. With 7, a file last written 7 or more days ago
                // is deleted. With 0, every matching file not written after now is deleted.
                if (File.GetLastWriteTime(strFile) > dtNow.AddDays(-intDays)) continue;
                // Each deletion is caught on its own, so one locked file is logged and the rest
                // are still processed.
                try
                {
                    File.Delete(strFile);
                }
                catch (Exception ex)
                {
                    clsErrlog.WriteLog(ex.Message + " " + strFile, "自動連携 ファイル削除", false);
                }
            }
        }
        #endregion

        #region "私有メソッド"
        /// <summary>
        /// 処理の設定を読み込む(時刻指定は今より後の時刻から実行する)
        /// </summary>
        /// <param name="job">処理</param>
        /// <param name="blnCleanUp">保存日数を過ぎたファイルを削除するか</param>
        private static void LoadJob(JobInfo job, bool blnCleanUp)
        {
            if (job.blnUpload)
            {
                // LoadFromXmlFile returning 1 is taken as "settings exist". The fields below are
                // copied from Instance either way.
                job.blnSetting = clsUpTaskSetting.LoadFromXmlFile(job.strSettingName) == 1;
                clsUpTaskSetting cf = clsUpTaskSetting.Instance;
                job.blnAuto = cf.AutoLink;
                job.blnInterval = cf.JobType == clsUpTaskSetting.jobtype.Interval;
                job.lsTimes = cf.lsTimes;
                job.intInterval = cf.TimeInterval;
                job.blnHour = cf.TimeUnitType == clsUpTaskSetting.timeunittype.Hour;
                job.strProcessedFolder = cf.ProcessedFolder;
                job.blnProcessedLog = cf.OutputProcessedLog;
                job.strErrorFolder = cf.ErrorFolder;
                job.blnErrorLog = cf.OutputErrorLog;
                // Purging happens only when the caller asks for it and the file was read, so a
                // missing file never triggers deletion from default folders.
                if (blnCleanUp && job.blnSetting) CleanUp(cf, DateTime.Now);
            }
            else
            {
                job.blnSetting = clsDownTaskSetting.LoadFromXmlFile(job.strSettingName) == 1;
                clsDownTaskSetting cf = clsDownTaskSetting.Instance;
                job.blnAuto = cf.AutoLink;
                job.blnInterval = cf.JobType == clsDownTaskSetting.jobtype.Interval;
                job.lsTimes = cf.lsTimes;
                job.intInterval = cf.TimeInterval;
                job.blnHour = cf.TimeUnitType == clsDownTaskSetting.timeunittype.Hour;
                job.strErrorFolder = cf.ErrorFolder;
                job.blnErrorLog = cf.OutputErrorLog;
                if (blnCleanUp && job.blnSetting) CleanUp(cf, DateTime.Now);
            }
            // For time-of-day jobs, dtLast is reset to now so that times already passed are not
            // run. This reset also happens after every settings edit or AutoLink toggle.
            if (!job.blnInterval) job.dtLast = DateTime.Now;
        }

        /// <summary>
        /// 処理の行を表示し直す
        /// </summary>
        private void ShowJob(JobInfo job)
        {
            // The row is found through the list position, which relies on the grid rows being
            // added in list order.
            DataGridViewRow row = dgvJob.Rows[m_lsJob.IndexOf(job)];
            row.Cells[colAuto.Index].Value = job.blnAuto;
            row.Cells[colSchedule.Index].Value = GetScheduleText(job);
        }

        /// <summary>
        /// 自動連携するかを設定ファイルに保存する
        /// </summary>
        private void SetAutoLink(JobInfo job, bool blnAuto)
        {
            // The file is re-read first, so only AutoLink changes and the other saved values are
            // written back unchanged. A result other than 1 means nothing has been saved yet.
            int intRead = job.blnUpload ? clsUpTaskSetting.LoadFromXmlFile(job.strSettingName) : clsDownTaskSetting.LoadFromXmlFile(job.strSettingName);
            if (intRead != 1)
            {
                CustomMessageBox.Show(this, "先に設定を保存してください。", job.strJobName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (job.blnUpload)
            {
                clsUpTaskSetting.Instance.AutoLink = blnAuto;
                clsUpTaskSetting.SaveToXmlFile(job.strSettingName);
            }
            else
            {
                clsDownTaskSetting.Instance.AutoLink = blnAuto;
                clsDownTaskSetting.SaveToXmlFile(job.strSettingName);
            }
            // Reloading refreshes the JobInfo from the file just saved and, for time-of-day jobs,
            // moves dtLast to now.
            LoadJob(job, false);
            ShowJob(job);
        }

        /// <summary>
        /// 自動連携の開始・停止
        /// </summary>
        private void SetRunning(bool blnRunning, string strMessage)
        {
            m_blnRunning = blnRunning;
            if (blnRunning)
            {
                // 開始前・停止中に過ぎた時刻は実行しない
                foreach (JobInfo job in m_lsJob)
                {
                    // Example: a 09:00 job is stopped at 08:50 and started again at 09:10. dtLast
                    // becomes 09:10, so 09:00 is skipped. Interval jobs keep their dtLast and may
                    // run on the first tick.
                    if (!job.blnInterval) job.dtLast = DateTime.Now;
                }
                tmrTask.Start();
            }
            else
            {
                tmrTask.Stop();
            }
            btnStart.ButtonText = blnRunning ? "停止" : "開始";
            // A non-empty message is appended after a space, for example the abort reason set by
            // the tick handler.
            lblStatus.Text = (blnRunning ? "自動連携中" : "停止中") + (strMessage.Length > 0 ? " " + strMessage : string.Empty);
        }

        /// <summary>
        /// 処理の画面を自動実行(blnAuto = true)で開き、閉じたら結果を表示してログを書き出す
        /// </summary>
        /// <returns>画面の DialogResult (Abort:連携を中止する)</returns>
        private DialogResult RunJob(JobInfo job)
        {
            DialogResult dr;
            List<TaskInfo> lsTask;
            // fnCreate builds the job form in auto mode. While it is open, clsErrlog.owner points
            // at it and is restored afterwards.
            using (Form frm = job.fnCreate(cn))
            {
                clsErrlog.owner = frm;
                dr = frm.ShowDialog(this);
                clsErrlog.owner = this;
                // lsTask is read dynamically before Dispose. Every form made by fnCreate must
                // expose a public lsTask member of List<TaskInfo>, or the runtime binder throws
                // here.
                lsTask = ((dynamic)frm).lsTask;
            }
            foreach (TaskInfo ts in lsTask)
            {
                // A warning is appended in brackets, for example result R with warning W shows as
                // "R(W)".
                string strResult = ts.result + (string.IsNullOrEmpty(ts.warning) ? string.Empty : "(" + ts.warning + ")");
                // Notes are trimmed and their line breaks replaced with spaces so each result fits
                // in a one-line cell.
                int intRow = dgvLog.Rows.Add(ts.run_datetime, ts.job_name, strResult, (ts.notes ?? string.Empty).Trim().Replace(Environment.NewLine, " "), ts.file_name);
                // The grid is scrolled so the newest row stays visible.
                dgvLog.FirstDisplayedScrollingRowIndex = intRow;
                // A null path means no log for this task; WriteLog then does nothing.
                WriteLog(GetLogPath(job, ts), ts);
            }
            return dr;
        }

        /// <summary>
        /// 結果のログファイルのパス(出力しない場合は null)
        /// アップロード:正常終了は取込済み、その他はエラーのログ(画面が設定したパス)
        /// ダウンロード:失敗したときエラーフォルダに出力する
        /// </summary>
        internal static string GetLogPath(JobInfo job, TaskInfo ts)
        {
            // Without a log file name or collected detail log, nothing is written for either job
            // kind.
            if (string.IsNullOrEmpty(ts.log_file_name) || ts.allLog == null) return null;
            if (job.blnUpload)
            {
                // An upload counts as processed only when the result is exactly "成功" with no
                // warning. That choice picks which output flag applies, and log_file_name is used
                // as the form supplied it.
                bool blnProcessed = ts.result == "成功" && string.IsNullOrEmpty(ts.warning);
                return (blnProcessed ? job.blnProcessedLog : job.blnErrorLog) ? ts.log_file_name : null;
            }
            // Downloads log only on "失敗" with error logging on, and the bare name is joined to the
            // error folder. For example, folder E and name a.log give E\a.log.
            return job.blnErrorLog && ts.result == "失敗" ? Path.Combine(job.strErrorFolder, ts.log_file_name) : null;
        }

        /// <summary>
        /// 結果と詳細ログを書き出す
        /// </summary>
        private static void WriteLog(string strPath, TaskInfo ts)
        {
            // A null path means logging is off for this result.
            if (strPath == null) return;
            try
            {
                // The target folder is created first because the path may point into a folder that
                // does not exist yet.
                tools.SafeCreateDirectory(Path.GetDirectoryName(strPath));
                // The header has five lines: run time, job name, result with warning, trimmed
                // notes and file name. The detail log follows them.
                string strHead = string.Join(Environment.NewLine, ts.run_datetime, ts.job_name, ts.result + " " + ts.warning, (ts.notes ?? string.Empty).Trim(), ts.file_name);
                // The file is written as UTF-8 without a BOM and replaces any existing file at
                // that path.
                File.WriteAllText(strPath, strHead + Environment.NewLine + ts.allLog.ToString(), new UTF8Encoding(false));
            }
            catch (Exception ex)
            {
                // Write failures are only logged, so one bad log path does not break the caller's
                // loop over tasks.
                clsErrlog.WriteLog(ex.Message + " " + strPath, "自動連携 ログ出力", false);
            }
        }
        #endregion
    }
}
