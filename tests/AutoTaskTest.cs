/*
 * Exercises the automatic-link scheduler and its retention cleanup. frmTask.IsDue takes a JobInfo
 * and an explicit moment, so every check here is independent of the real clock. frmTask.CleanUp
 * receives a task setting and DateTime.Now and deletes files past their day limits. The cleanup
 * tests create back-dated files in a fresh temp folder, run CleanUp, check which files survive,
 * and then remove the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LinkClientAgent;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 自動連携のスケジュールと保存日数による削除
    /// </summary>
    public class AutoTaskTest
    {
        /// <summary>
        /// A fixed midnight reference. Every schedule time below is built as an offset from it, so
        /// results never depend on when the test runs.
        /// </summary>
        private static readonly DateTime TODAY = new DateTime(2026, 3, 10);

        /// <summary>
        /// Builds an automatic job that fires at the given HH:mm times, with dtLast recorded as its
        /// previous run.
        /// </summary>
        private static frmTask.JobInfo TimeJob(DateTime dtLast, params string[] lsTimes)
        {
            return new frmTask.JobInfo { blnAuto = true, lsTimes = new List<string>(lsTimes), dtLast = dtLast };
        }

        /// <summary>
        /// Builds an automatic interval job, where blnHour makes intInterval count hours instead of
        /// minutes.
        /// </summary>
        private static frmTask.JobInfo IntervalJob(int intInterval, bool blnHour, DateTime dtLast)
        {
            return new frmTask.JobInfo { blnAuto = true, blnInterval = true, intInterval = intInterval, blnHour = blnHour, dtLast = dtLast };
        }

        /// <summary>
        /// 時刻指定:前回の実行後にその時刻になったら一度だけ(日付をまたいでも)
        /// </summary>
        [Fact]
        public void TimeJobIsDueOnceAtEachSetTime()
        {
            // The last run was at 08:00 and the slots are 09:00 and 18:30. At 08:59 no slot has
            // been reached since that run; at 09:00 the first slot has.
            frmTask.JobInfo job = TimeJob(TODAY.AddHours(8), "09:00", "18:30");
            Assert.False(frmTask.IsDue(job, TODAY.AddHours(8).AddMinutes(59)));
            Assert.True(frmTask.IsDue(job, TODAY.AddHours(9)));
            // 遅れて見ても実行する
            Assert.True(frmTask.IsDue(job, TODAY.AddHours(9).AddMinutes(3)));
            // Recording the 09:00 run uses up that slot, so 09:05 is not due again, while 18:30
            // still is.
            job.dtLast = TODAY.AddHours(9);
            Assert.False(frmTask.IsDue(job, TODAY.AddHours(9).AddMinutes(5)));
            Assert.True(frmTask.IsDue(job, TODAY.AddHours(18).AddMinutes(30)));
            job.dtLast = TODAY.AddHours(18).AddMinutes(30);
            Assert.True(frmTask.IsDue(job, TODAY.AddDays(1).AddHours(9)));

            // The last run was at 23:50 and the slot is 23:59. Checked at 00:01 the next day, the
            // slot was crossed over midnight and still counts as due.
            frmTask.JobInfo jobNight = TimeJob(TODAY.AddHours(23).AddMinutes(50), "23:59");
            Assert.True(frmTask.IsDue(jobNight, TODAY.AddDays(1).AddMinutes(1)));
        }

        /// <summary>
        /// 間隔指定:分・時間の間隔が経過したら(未実行ならすぐ)、自動でなければ実行しない
        /// </summary>
        [Fact]
        public void IntervalJobIsDueAfterMinutesOrHours()
        {
            DateTime dtLast = TODAY.AddHours(9);
            // After a 09:00 run with a 10-minute interval, 09:09 is early and 09:10 is due exactly
            // at the boundary. The 2-hour job is tested the same way with 119 versus 120 minutes.
            Assert.False(frmTask.IsDue(IntervalJob(10, false, dtLast), dtLast.AddMinutes(9)));
            Assert.True(frmTask.IsDue(IntervalJob(10, false, dtLast), dtLast.AddMinutes(10)));
            Assert.False(frmTask.IsDue(IntervalJob(2, true, dtLast), dtLast.AddMinutes(119)));
            Assert.True(frmTask.IsDue(IntervalJob(2, true, dtLast), dtLast.AddHours(2)));
            // DateTime.MinValue as the last run means the job has never run, so it is due at once.
            Assert.True(frmTask.IsDue(IntervalJob(10, false, DateTime.MinValue), dtLast));

            frmTask.JobInfo jobOff = IntervalJob(10, false, DateTime.MinValue);
            // With blnAuto off the job is not due, even though it has never run.
            jobOff.blnAuto = false;
            Assert.False(frmTask.IsDue(jobOff, dtLast));
        }

        /// <summary>
        /// The write time is set intDaysAgo days back plus one minute, so the file's age stays just
        /// under that whole number of days when CleanUp runs a moment later. For example, 4 gives
        /// about 3 days 23 h 59 min, which is older than a 3-day limit.
        /// </summary>
        private static string MakeFile(string strFolder, string strName, int intDaysAgo)
        {
            Directory.CreateDirectory(strFolder);
            string strFile = Path.Combine(strFolder, strName);
            File.WriteAllText(strFile, strName);
            File.SetLastWriteTime(strFile, DateTime.Now.AddDays(-intDaysAgo).AddMinutes(1));
            return strFile;
        }

        /// <summary>
        /// アップロード:取込済みファイル・取込済みログ・エラーファイルとログをそれぞれの日数で削除し、新しいものと対象外は残す
        /// </summary>
        [Fact]
        public void UploadCleanUpRemovesOnlyOldProcessedAndErrorFiles()
        {
            string strRoot = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            clsUpTaskSetting cf = new clsUpTaskSetting
            {
                ProcessedFolder = Path.Combine(strRoot, "processed"), ProcessedFileDays = 3, ProcessedDays = 10,
                ErrorFolder = Path.Combine(strRoot, "error"), ErrorDays = 10
            };
            // Expected deletions are .Processed files past ProcessedFileDays (4 > 3), logs in the
            // processed folder past ProcessedDays (11 > 10), and .Error, .Warning and .log files
            // in the error folder past ErrorDays (11 > 10).
            string[] lsGone =
            {
                MakeFile(cf.ProcessedFolder, "a_1.csv.Processed", 4), MakeFile(cf.ProcessedFolder, "a_1.csv.log", 11),
                MakeFile(cf.ErrorFolder, "b_1.csv.Error", 11), MakeFile(cf.ErrorFolder, "c_1.csv.Warning", 11), MakeFile(cf.ErrorFolder, "b_1.csv.log", 11)
            };
            // Expected survivors are the same kinds just inside their limits (2 < 3, 9 < 10), plus
            // a 30-day-old .csv that matches none of the cleaned suffixes.
            string[] lsKept =
            {
                MakeFile(cf.ProcessedFolder, "a_2.csv.Processed", 2), MakeFile(cf.ProcessedFolder, "a_2.csv.log", 9),
                MakeFile(cf.ErrorFolder, "b_2.csv.Error", 9), MakeFile(cf.ErrorFolder, "b_2.csv.log", 9), MakeFile(cf.ErrorFolder, "other.csv", 30)
            };

            frmTask.CleanUp(cf, DateTime.Now);

            Assert.All(lsGone, f => Assert.False(File.Exists(f), f));
            Assert.All(lsKept, f => Assert.True(File.Exists(f), f));
            Directory.Delete(strRoot, true);
        }

        /// <summary>
        /// ダウンロード:エラーフォルダの日数を過ぎたログだけを削除する
        /// </summary>
        [Fact]
        public void DownloadCleanUpRemovesOnlyOldLogs()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            clsDownTaskSetting cf = new clsDownTaskSetting { ErrorFolder = strFolder, ErrorDays = 5 };
            // ErrorDays is 5: the 6-day log goes, the 4-day log stays, and the old .csv is left
            // alone because only logs are cleaned here.
            string strOld = MakeFile(strFolder, "dl_1.csv.log", 6);
            string strNew = MakeFile(strFolder, "dl_2.csv.log", 4);
            string strCsv = MakeFile(strFolder, "dl_1.csv", 30);

            frmTask.CleanUp(cf, DateTime.Now);

            Assert.False(File.Exists(strOld));
            Assert.True(File.Exists(strNew));
            Assert.True(File.Exists(strCsv));
            Directory.Delete(strFolder, true);
        }
    }
}
