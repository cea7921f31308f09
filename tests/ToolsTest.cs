/*
 * Checks the tools helpers the upload forms rely on. CSV must read the same in each encoding and
 * under auto-detection, and a missing file must fail. GetData's file lock must be released by
 * MoveFile, and a saved pattern table must load back into item settings. Dates must normalise to
 * yyyyMMdd, and scheduled times must keep a minimum spacing. Each test writes its own uniquely
 * named files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using LinkClientAgent;
using Xunit;

namespace Tests
{
    /// <summary>
    /// アップロード画面が頼る tools の規則
    /// </summary>
    public class ToolsTest
    {
        /// <summary>
        /// The first data record quotes both fields. Its second field holds doubled quotes, a comma
        /// and a CRLF, so the whole text must parse as a header plus two records, three rows in
        /// all.
        /// </summary>
        private const string CSV = "コード,名称\r\n\"001\",\"株式会社 \"\"東京\"\",本社\r\n2F\"\r\n002,大阪\r\n";

        private static string WriteTemp(byte[] bytData)
        {
            string strFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllBytes(strFile, bytData);
            return strFile;
        }

        /// <summary>
        /// Each case pairs an encoding name with the filter index for it. The test then also reads
        /// the same file with Auto.
        /// </summary>
        public static IEnumerable<object[]> Encodings()
        {
            yield return new object[] { "shift_jis", tools.FilterIndex.ShiftJIS };
            yield return new object[] { "utf-8", tools.FilterIndex.UTF8 };
            yield return new object[] { "utf-16", tools.FilterIndex.Unicode };
        }

        /// <summary>
        /// 指定の文字コードでも自動判定でも、引用符の中のカンマ・改行・"" を含む行が同じ項目に読める
        /// </summary>
        [Theory]
        [MemberData(nameof(Encodings))]
        public void GetDataReadsEachEncodingWithQuotedFields(string strEncoding, tools.FilterIndex filter)
        {
            Encoding enc = Encoding.GetEncoding(strEncoding);
            // Neither path writes a byte-order mark: UTF8Encoding(false) omits it and GetBytes
            // never adds one. Auto must therefore detect each encoding from the bytes alone.
            string strFile = WriteTemp(strEncoding == "utf-8" ? new UTF8Encoding(false).GetBytes(CSV) : enc.GetBytes(CSV));
            foreach (tools.FilterIndex fi in new[] { filter, tools.FilterIndex.Auto })
            {
                List<List<string>> lsRows = null;
                string strErr = string.Empty;
                // strErr is the failure message, so a read error shows its cause.
                Assert.True(tools.GetData(ref lsRows, strFile, fi, new Dictionary<string, ItemProperty>(), ref strErr), strErr);
                Assert.Equal(3, lsRows.Count);
                Assert.Equal(new[] { "コード", "名称" }, lsRows[0]);
                // The doubled quotes collapse to one, while the quoted comma and CRLF stay inside
                // the field.
                Assert.Equal(new[] { "001", "株式会社 \"東京\",本社\r\n2F" }, lsRows[1]);
                Assert.Equal(new[] { "002", "大阪" }, lsRows[2]);
            }
        }

        /// <summary>
        /// 無いファイルは false とエラー内容を返す
        /// </summary>
        [Fact]
        public void GetDataOfMissingFileFails()
        {
            List<List<string>> lsRows = null;
            string strErr = string.Empty;
            // A missing file yields false with an error text rather than an exception.
            Assert.False(tools.GetData(ref lsRows, Path.Combine(Path.GetTempPath(), "none_" + Guid.NewGuid().ToString("N") + ".csv"),
                tools.FilterIndex.Auto, new Dictionary<string, ItemProperty>(), ref strErr));
            Assert.NotEqual(string.Empty, strErr);
        }

        /// <summary>
        /// ロックして読んだファイルは書き込めず、MoveFile がロックを解いて移動する
        /// </summary>
        [Fact]
        public void LockedFileIsReleasedByMoveFile()
        {
            string strFile = WriteTemp(Encoding.UTF8.GetBytes(CSV));
            // The destination sits in a new subdirectory that does not exist yet, so the
            // successful move shows that MoveFile creates it.
            string strTo = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "done.csv");
            List<List<string>> lsRows = null;
            string strErr = string.Empty;
            FileStream fsLock = null;
            // This overload also returns, through fsLock, the stream it keeps open on the file.
            Assert.True(tools.GetData(ref lsRows, strFile, tools.FilterIndex.UTF8, new Dictionary<string, ItemProperty>(), ref strErr, ref fsLock));
            Assert.NotNull(fsLock);
            // The held stream does not share write access, so opening the same file for writing
            // throws IOException.
            Assert.Throws<IOException>(() => new FileStream(strFile, FileMode.Open, FileAccess.Write, FileShare.ReadWrite).Dispose());

            Assert.True(tools.MoveFile(strFile, strTo, ref strErr, ref fsLock), strErr);
            // MoveFile closes the held stream and sets the reference to null, which is what frees
            // the file for the move.
            Assert.Null(fsLock);
            Assert.False(File.Exists(strFile));
            Assert.Equal(CSV, File.ReadAllText(strTo));
        }

        /// <summary>
        /// 列設定(パターン)は保存・読込で元に戻り、InitData が項目の列番号・ゼロ詰め・固定値に反映する
        /// </summary>
        [Fact]
        public void PatternTableRoundTripSetsItems()
        {
            // A relative name, so the pattern file is written to the current directory.
            string strFile = "UpPattern_Test_" + Guid.NewGuid().ToString("N") + ".config";
            DataTable dt = new DataTable("Pattern");
            tools.SetPatternColumn(dt);
            // customer_cd maps to column 2 zero-padded to 6. customer_name has -1 in both places
            // and the fixed value 未設定.
            dt.Rows.Add("", "customer_cd", "取引先コード", 2, 6, "", 1, 0, 100);
            dt.Rows.Add("", "customer_name", "取引先名", -1, -1, "未設定", 1, 0, 100);
            tools.SaveDataTableToXML(dt, strFile);

            DataTable dtLoad = new DataTable("Pattern");
            tools.SetPatternColumn(dtLoad);
            tools.LoadXMLToDataTable(ref dtLoad, strFile);
            Assert.Equal(2, dtLoad.Rows.Count);

            var dcClm = new Dictionary<string, ItemProperty>();
            tools.AddDefaultSettingRecord(dcClm, "customer_cd", "取引先コード", 0, "");
            tools.AddDefaultSettingRecord(dcClm, "customer_name", "取引先名", -1, "");
            // Before the pattern is applied, customer_name still has column index 1 even though -1
            // was passed. InitData must replace that with the pattern's -1.
            Assert.Equal(1, dcClm["customer_name"].ColumnIdx);
            tools.InitData(dcClm, dtLoad);
            Assert.Equal(2, dcClm["customer_cd"].ColumnIdx);
            Assert.Equal(6, dcClm["customer_cd"].ZeroPadLen);
            Assert.Equal(-1, dcClm["customer_name"].ColumnIdx);
            Assert.Equal("未設定", dcClm["customer_name"].DefVal);
        }

        /// <summary>
        /// 日付は yyyyMMdd に揃え、日付でないものはそのまま
        /// </summary>
        [Fact]
        public void NormalizeDateString()
        {
            // Unpadded slash dates and padded hyphen dates both become 20240105. An era-year
            // string is not a date and is returned as is.
            Assert.Equal("20240105", tools.NormalizeDateString("2024/1/5"));
            Assert.Equal("20240105", tools.NormalizeDateString("2024-01-05"));
            Assert.Equal("令和6年", tools.NormalizeDateString("令和6年"));
        }

        /// <summary>
        /// 指定時刻は最小間隔以上あいていること(日をまたぐ間隔も含む)
        /// </summary>
        [Fact]
        public void CheckSpecifiedTimeNeedsTheMinimumSpan()
        {
            string strMsg = string.Empty;
            DateTime d = DateTime.Today;
            // With a minimum of 10, 9:00 and 12:00 pass but 9:00 and 9:05 fail. 23:58 and 0:03 are
            // five minutes apart across midnight and also fail, so the gap wraps past the day
            // boundary.
            Assert.True(tools.CheckSpecifiedTime(new List<DateTime> { d.AddHours(9), d.AddHours(12) }, 10, ref strMsg));
            Assert.False(tools.CheckSpecifiedTime(new List<DateTime> { d.AddHours(9), d.AddHours(9).AddMinutes(5) }, 10, ref strMsg));
            Assert.False(tools.CheckSpecifiedTime(new List<DateTime> { d.AddMinutes(23 * 60 + 58), d.AddMinutes(3) }, 10, ref strMsg));
            Assert.NotEqual(string.Empty, strMsg);
        }
    }
}
