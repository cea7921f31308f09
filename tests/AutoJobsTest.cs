/*
 * Runs the seven automatic-link screens with blnAuto true against a Platform. Before each form is
 * built, its settings are written out: SavePattern stores the column pattern, and SetUpUpload or
 * RunDownload store the task settings and create the folders and files. RunAuto shows the form
 * modally and, once it closes, reads its lsTask property by reflection. AssertUploaded expects two
 * TaskInfo entries: success for in_1good.csv, then failure for in_2bad.csv. The download tests
 * expect exactly one entry. SeedOrder adds the supplier and the order that several tests build on.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using LinkClientAgent;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 自動連携の 7 処理: 画面を自動実行 (blnAuto = true) で開き、代替サーバーに対して動かす
    /// </summary>
    public class AutoJobsTest
    {
        /// <summary>
        /// Used to write every input CSV.
        /// </summary>
        private static readonly Encoding SJIS = Encoding.GetEncoding("shift_jis");

        private const string ORDER = "{\"response_type\":\"json\",\"order_info\":[{\"s_order_slip_no\":\"PO0001\",\"supplier_cd\":\"SUP001\",\"s_order_ymd\":\"2025-04-01\","
            + "\"order_detail_info\":[{\"s_order_d_no\":\"1\",\"item_nm\":\"六角ボルト M8\"},{\"s_order_d_no\":\"2\",\"item_nm\":\"平座金 M8\"}]}]}";

        /// <summary>
        /// 受注側の取引先 SUP001 と、出荷 (example-data.json) の元の発注 PO0001 を登録する
        /// </summary>
        private static async Task SeedOrder(clsConnect cn)
        {
            Assert.True(await cn.UploadCustomer("{\"response_type\":\"json\",\"customer_info\":[{\"customer_cd\":\"SUP001\",\"sellbuy_flg\":\"2\",\"customer_name\":\"サンプル製作所\"}]}"));
            // UploadOrder returns a number; any negative value is treated as failure, and the
            // response body is shown in the assertion message.
            Assert.True(await cn.UploadOrder(ORDER) >= 0, cn.ResDetail.body);
        }

        private static string NewFolder(string strRoot, string strName)
        {
            return Directory.CreateDirectory(Path.Combine(strRoot, strName)).FullName;
        }

        /// <summary>
        /// アップロード処理の設定 (取込 in/ の in_*.csv、取込済み done/、エラー err/、エラーのファイルを飛ばす) と取込ファイル
        /// </summary>
        private static string SetUpUpload(string strName, string strGood, string strBad, int intAction = (int)frmUpTaskSetting.eMultipleSlipAction.SkipErrorFile)
        {
            string strRoot = Path.Combine(Path.GetTempPath(), "auto_" + Guid.NewGuid().ToString("N"));
            // Assigned to the static Instance and kept in cf, so the folder paths below can be
            // read back from cf.
            clsUpTaskSetting cf = clsUpTaskSetting.Instance = new clsUpTaskSetting
            {
                AutoLink = true, LinkFolder = NewFolder(strRoot, "in"), UploadFile = "in_*", ProcessedFolder = NewFolder(strRoot, "done"), ErrorFolder = NewFolder(strRoot, "err"),
                OutputProcessedLog = true, OutputErrorLog = true, MultipleSlipAactionNew = intAction
            };
            clsUpTaskSetting.SaveToXmlFile(strName);
            File.WriteAllText(Path.Combine(cf.LinkFolder, "in_1good.csv"), strGood, SJIS);
            // Backdated one minute so it is older than in_2bad.csv. AssertUploaded expects it as
            // the first task, and UploadStopsAtFirstErrorFile moves it into the future to reverse
            // that order.
            File.SetLastWriteTime(Path.Combine(cf.LinkFolder, "in_1good.csv"), DateTime.Now.AddMinutes(-1));
            File.WriteAllText(Path.Combine(cf.LinkFolder, "in_2bad.csv"), strBad, SJIS);
            return strRoot;
        }

        /// <summary>
        /// 列設定 (パターン) の保存: 項目ID を CSV の列 0, 1, 2... に割り当て、ヘッダ行あり
        /// </summary>
        private static void SavePattern(string strFile, string strPattern, params string[] lsItemId)
        {
            DataTable dt = new DataTable("Ptn");
            tools.SetPatternColumn(dt);
            for (int i = 0; i < lsItemId.Length; i++)
            {
                // Each item goes to CSV column i; every other field is the same fixed value on
                // each row.
                dt.Rows.Add(strPattern, lsItemId[i], lsItemId[i], i, DBNull.Value, string.Empty, 1, 0, DBNull.Value);
            }
            tools.SaveDataTableToXML(dt, strFile);
        }

        /// <summary>
        /// 処理の画面を自動実行で開き (frmTask と同じく ShowDialog)、閉じたら結果を返す
        /// </summary>
        private static frmTask.TaskInfo[] RunAuto(Form frm)
        {
            using (frm)
            {
                frm.ShowDialog();
                // lsTask is read by reflection after ShowDialog returns and before the form is
                // disposed.
                return ((System.Collections.Generic.List<frmTask.TaskInfo>)frm.GetType().GetProperty("lsTask").GetValue(frm)).ToArray();
            }
        }

        private static void AssertUploaded(string strRoot, frmTask.TaskInfo[] lsTask)
        {
            // On failure, prints each task's result, notes, file name and full log.
            Assert.True(lsTask.Length == 2, string.Join("\n", lsTask.Select(t => t.result + " " + t.notes + " " + t.file_name + "\n" + t.allLog)));
            Assert.True(lsTask[0].result == "成功" && File.Exists(lsTask[0].moved_file_path), lsTask[0].notes + lsTask[0].allLog);
            // The good file is moved into done/ under its name plus a suffix, ending in
            // .csv.Processed.
            Assert.StartsWith(Path.Combine(strRoot, "done", "in_1good_"), lsTask[0].moved_file_path);
            Assert.EndsWith(".csv.Processed", lsTask[0].moved_file_path);
            Assert.Equal("失敗", lsTask[1].result);
            Assert.StartsWith(Path.Combine(strRoot, "err", "in_2bad_"), lsTask[1].moved_file_path);
            Assert.EndsWith(".csv.Error", lsTask[1].moved_file_path);
            // Both files must have left in/.
            Assert.Empty(Directory.GetFiles(Path.Combine(strRoot, "in")));
        }

        /// <summary>
        /// 発注書の登録: 正しいファイルは登録・送信されて取込済みへ、未登録の取引先のファイルはエラーへ
        /// </summary>
        [Fact]
        public void UploadOrder()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    await SeedOrder(cn);
                    // The pattern is saved under the name 自動, and that name is then selected as
                    // the order upload's pattern.
                    SavePattern(frmUploadOrder.PATTERN_FILE, "自動", "link_kbn", "s_order_slip_no", "supplier_cd", "s_order_d_no", "item_nm", "s_order_amnt");
                    clsUploadOrderSetting.LoadFromXmlFile();
                    clsUploadOrderSetting.Instance.PatternName = "自動";
                    clsUploadOrderSetting.SaveToXmlFile();
                    // The good file holds two lines of PO1001 and one of PO1002; the bad file uses
                    // supplier NOSUCH, which SeedOrder never registered.
                    string strRoot = SetUpUpload(clsUpTaskSetting.UP_ORDER,
                        "区分,伝票,取引先,明細,品名,数量\r\n0,PO1001,SUP001,1,ボルト,10\r\n0,PO1001,SUP001,2,ナット,20\r\n0,PO1002,SUP001,1,座金,30\r\n",
                        "区分,伝票,取引先,明細,品名,数量\r\n0,PO1003,NOSUCH,1,ボルト,10\r\n");

                    AssertUploaded(strRoot, RunAuto(new frmUploadOrder(cn, true)));

                    string strFile = Path.Combine(strRoot, "orders.csv");
                    // DownloadOrder raises a save dialog, which is answered with strFile.
                    using (Ui.OnForm(f => Ui.AnswerFileDialog(f, strFile)))
                    {
                        Assert.True(await cn.DownloadOrder(new System.Collections.Generic.Dictionary<string, string> { { "mode", "0" }, { "status", "1" } }, false, false, null, clsDownTaskSetting.encodetype.UTF8, false));
                    }
                    string strCsv = File.ReadAllText(strFile);
                    Assert.Contains("PO1001", strCsv);
                    Assert.Contains("PO1002", strCsv);
                    // PO1003 came only from the rejected file, so it must not appear.
                    Assert.DoesNotContain("PO1003", strCsv);
                });
            }
        }

        /// <summary>
        /// 受入の登録: 出荷のある明細は登録されて取込済みへ、発注に無い明細のファイルはエラーへ
        /// </summary>
        [Fact]
        public void UploadReceive()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    SavePattern(frmUploadReceive.PATTERN_FILE, string.Empty, "s_order_slip_no", "s_order_d_no", "receive_date", "receive_amount");
                    string strRoot = SetUpUpload(clsUpTaskSetting.UP_RECEIVE,
                        "伝票,明細,受入日,数量\r\nPO0001,1,2025/04/11,60\r\nPO0001,2,2025/04/16,10\r\n",
                        "伝票,明細,受入日,数量\r\nPO0001,9,2025/04/11,60\r\n");

                    AssertUploaded(strRoot, RunAuto(new frmUploadReceive(cn, true)));
                });
            }
        }

        /// <summary>
        /// エラー時の処理「連携を中止する」: 最初のエラーのファイルで Abort を返し (frmTask は自動連携を止める)、後のファイルは取込フォルダに残す
        /// </summary>
        [Fact]
        public void UploadStopsAtFirstErrorFile()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    SavePattern(frmUploadReceive.PATTERN_FILE, string.Empty, "s_order_slip_no", "s_order_d_no", "receive_date", "receive_amount");
                    string strRoot = SetUpUpload(clsUpTaskSetting.UP_RECEIVE, "伝票,明細,受入日,数量\r\nPO0001,1,2025/04/11,60\r\n", "伝票,明細,受入日,数量\r\nPO0001,9,2025/04/11,60\r\n",
                        (int)frmUpTaskSetting.eMultipleSlipAction.Stop);
                    // Moved one minute into the future so that in_2bad.csv is the older file and
                    // fails first.
                    File.SetLastWriteTime(Path.Combine(strRoot, "in", "in_1good.csv"), DateTime.Now.AddMinutes(1));

                    using (Form frm = new frmUploadReceive(cn, true))
                    {
                        // The form is shown directly rather than through RunAuto, because this
                        // test needs the DialogResult.
                        Assert.Equal(DialogResult.Abort, frm.ShowDialog());
                    }
                    Assert.Single(Directory.GetFiles(Path.Combine(strRoot, "err"), "in_2bad_*.csv.Error"));
                    // Stopping at the first error leaves the good file untouched in in/.
                    Assert.True(File.Exists(Path.Combine(strRoot, "in", "in_1good.csv")));
                });
            }
        }

        /// <summary>
        /// 検収の登録: 出荷のある明細は登録されて取込済みへ、出荷の無い明細のファイルはエラーへ
        /// </summary>
        [Fact]
        public void UploadAccept()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    SavePattern(frmUploadAccept.PATTERN_FILE, string.Empty, "s_order_slip_no", "s_order_d_no", "accept_date", "accept_amount", "ext_accept_id");
                    // The bad file refers to PO0009.
                    string strRoot = SetUpUpload(clsUpTaskSetting.UP_ACCEPT,
                        "伝票,明細,検収日,数量,外部ID\r\nPO0001,1,2025/04/12,60,EX1\r\nPO0001,2,2025/04/17,10,EX2\r\n",
                        "伝票,明細,検収日,数量,外部ID\r\nPO0009,1,2025/04/12,60,EX3\r\n");

                    AssertUploaded(strRoot, RunAuto(new frmUploadAccept(cn, true)));
                });
            }
        }

        /// <summary>
        /// ダウンロード処理の設定 (日時付きのファイル名、エラーフォルダ) をしてから自動実行し、結果を返す
        /// </summary>
        private static frmTask.TaskInfo[] RunDownload(string strName, Form frm, out string strFolder)
        {
            // A single folder serves as both the download folder and the error folder.
            strFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "auto_" + Guid.NewGuid().ToString("N"))).FullName;
            clsDownTaskSetting.Instance = new clsDownTaskSetting
            {
                AutoLink = true, DownloadFolder = strFolder, DownloadFile = "dl", ErrorFolder = strFolder, EncodeType = clsDownTaskSetting.encodetype.UTF8
            };
            clsDownTaskSetting.SaveToXmlFile(strName);
            return RunAuto(frm);
        }

        /// <summary>
        /// 書き出したファイル (TaskInfo のファイル名) の内容
        /// </summary>
        private static string ReadDownload(string strFolder, frmTask.TaskInfo ts, string strNotes)
        {
            Assert.Equal("成功", ts.result);
            Assert.Contains(strNotes, ts.notes);
            // The name must be dl, an underscore, 14 digits and .csv.
            Assert.Matches(@"^dl_\d{14}\.csv$", ts.file_name);
            return File.ReadAllText(Path.Combine(strFolder, ts.file_name));
        }

        /// <summary>
        /// 発注回答納期のダウンロード: 未取込の発注が回答納期と共に書き出され、次回はデータなし
        /// </summary>
        [Fact]
        public void DownloadOrder()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    await SeedOrder(cn);
                    string strFolder;
                    frmTask.TaskInfo ts = RunDownload(clsDownTaskSetting.DOWN_ORDER, new frmDownloadOrder(cn, true), out strFolder).Single();
                    string strCsv = ReadDownload(strFolder, ts, "正常終了");
                    Assert.Contains("PO0001", strCsv);
                    // Dashes are turned into slashes, so the date matches whichever separator the
                    // CSV uses.
                    Assert.Contains("2025/04/20", strCsv.Replace("-", "/"));

                    // Runs again with no new settings written; the order taken by the first
                    // download must now give "データなし" (no data).
                    ts = RunAuto(new frmDownloadOrder(cn, true)).Single();
                    Assert.Contains("データなし", ts.notes);
                });
            }
        }

        /// <summary>
        /// 出荷情報のダウンロード: example-data.json の出荷が書き出される
        /// </summary>
        [Fact]
        public void DownloadShip()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    await SeedOrder(cn);
                    string strFolder;
                    frmTask.TaskInfo ts = RunDownload(clsDownTaskSetting.DOWN_SHIP, new frmDownloadShip(cn, true), out strFolder).Single();
                    string strCsv = ReadDownload(strFolder, ts, "正常終了");
                    // No call in this test registers these shipment numbers.
                    Assert.Contains("SH0001", strCsv);
                    Assert.Contains("SH0002", strCsv);
                });
            }
        }

        /// <summary>
        /// 受入情報のダウンロード: 登録した受入が書き出される
        /// </summary>
        [Fact]
        public void DownloadReceive()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    await SeedOrder(cn);
                    Assert.Equal(clsConnect.enumUploadReceiveResult.Result_OK, await cn.UploadReceive("{\"response_type\":\"json\",\"receive_regist_info\":[{\"s_order_slip_no\":\"PO0001\",\"s_order_d_no\":\"1\",\"receive_date\":\"2025-04-11\",\"receive_amount\":\"55\"}]}"));
                    string strFolder;
                    frmTask.TaskInfo ts = RunDownload(clsDownTaskSetting.DOWN_RECEIVE, new frmDownloadReceive(cn, true), out strFolder).Single();
                    string strCsv = ReadDownload(strFolder, ts, "正常終了");
                    Assert.Contains("PO0001", strCsv);
                    Assert.Contains("55", strCsv);
                });
            }
        }

        /// <summary>
        /// 検収情報のダウンロード: 登録した検収が書き出される
        /// </summary>
        [Fact]
        public void DownloadAccept()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    await SeedOrder(cn);
                    // Registers one acceptance of 58 with external ID EX9, and the test checks
                    // both values in the downloaded file.
                    Assert.True(await cn.UploadAccept("{\"response_type\":\"json\",\"accept_regist_info\":[{\"s_order_slip_no\":\"PO0001\",\"s_order_d_no\":\"1\",\"accept_date\":\"2025-04-12\",\"accept_amount\":\"58\",\"ext_accept_id\":\"EX9\"}]}"));
                    string strFolder;
                    frmTask.TaskInfo ts = RunDownload(clsDownTaskSetting.DOWN_ACCEPT, new frmDownloadAccept(cn, true), out strFolder).Single();
                    string strCsv = ReadDownload(strFolder, ts, "正常終了");
                    Assert.Contains("EX9", strCsv);
                    Assert.Contains("58", strCsv);
                });
            }
        }
    }
}
