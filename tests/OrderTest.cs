/*
 * Exercises the order screens and the automatic order upload against a Platform login. Manual
 * tests upload customers, sometimes seed order PO0001, set a mapping in frmConfig, import a
 * Shift_JIS CSV and upload it. They then check dialog texts from Dialogs and server state through
 * Held, which downloads every order detail into a dictionary keyed by slip and detail number.
 * RunAuto instead writes task settings, a mapping pattern and input files, then runs
 * frmUploadOrder in automatic mode as a modal dialog. The last tests check the result and moved
 * path of each task it returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using LinkClientAgent;
using Xunit;

namespace Tests
{
    /// <summary>
    /// frmMenu の「発注」タブの業務 (発注書の登録(取消)・取消・発注状況の登録・回答納期のダウンロード) と、発注書登録の規則
    /// </summary>
    public class OrderTest
    {
        /// <summary>
        /// Shift_JIS is used to write input CSVs and to read the order answer download.
        /// </summary>
        private static readonly Encoding SJIS = Encoding.GetEncoding("shift_jis");

        /// <summary>
        /// A customer upload body with suppliers SUP001 and SUP002. It is sent before any order
        /// that names them.
        /// </summary>
        private const string CUSTOMERS = "{\"response_type\":\"json\",\"customer_info\":[{\"customer_cd\":\"SUP001\",\"sellbuy_flg\":\"2\",\"customer_name\":\"サンプル製作所\"},"
            + "{\"customer_cd\":\"SUP002\",\"sellbuy_flg\":\"2\",\"customer_name\":\"大阪工業\"}]}";

        /// <summary>
        /// 開いたダイアログ (frmInfoDlg, MessageBox, ファイル保存) に答え、文言を順に集める
        /// </summary>
        private sealed class Dialogs : IDisposable
        {
            public readonly List<string> Texts = new List<string>();
            public string SavePath;
            private readonly IDisposable m_on;

            public Dialogs()
            {
                m_on = Ui.OnForm(f =>
                {
                    // When SavePath is set, any form that AnswerFileDialog accepts counts as
                    // handled. Other forms fall through to text collection.
                    if (SavePath != null && Ui.AnswerFileDialog(f, SavePath)) return true;
                    string strText = f is frmInfoDlg ? Ui.Find<RichTextBox>(f, "rtbMessage").Text
                        : (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
                    if (strText == null) return false;
                    Texts.Add(strText);
                    // Messages are closed rather than answered. A yes/no prompt here is therefore
                    // closed, not given an explicit No.
                    f.Close();
                    return true;
                });
            }

            /// <summary>n 件目の文言が出るまで待つ</summary>
            public async Task<string> Wait(int n)
            {
                // Polls up to 600 × 50 ms = 30 s. If the nth text never appears, indexing Texts
                // throws, so the test ends instead of hanging. The whole text is returned, not
                // only its first line.
                for (int i = 0; i < 600 && Texts.Count < n; i++) await Task.Delay(50);
                return Texts[n - 1];
            }

            public void Dispose() { m_on.Dispose(); }
        }

        private static string Csv(params string[] lsLine)
        {
            string strPath = Path.Combine(Path.GetTempPath(), "order_" + Guid.NewGuid().ToString("N") + ".csv");
            // With no lines no file is created, which leaves a fresh path for a download to write
            // into. Otherwise the lines are joined with CRLF and end with one.
            if (lsLine.Length > 0) File.WriteAllText(strPath, string.Join("\r\n", lsLine) + "\r\n", SJIS);
            return strPath;
        }

        /// <summary>
        /// 取引先 SUP001, SUP002 と発注 PO0001 (明細 1, 2) を登録する
        /// </summary>
        private static async Task SeedOrder(clsConnect cn)
        {
            // UploadOrder must return a non-negative value. The response body becomes the
            // assertion message on failure.
            Assert.True(await cn.UploadCustomer(CUSTOMERS));
            Assert.True(await cn.UploadOrder("{\"response_type\":\"json\",\"order_info\":[{\"s_order_slip_no\":\"PO0001\",\"supplier_cd\":\"SUP001\","
                + "\"order_detail_info\":[{\"s_order_d_no\":\"1\",\"item_nm\":\"六角ボルト\"},{\"s_order_d_no\":\"2\",\"item_nm\":\"平座金\"}]}]}") >= 0, cn.ResDetail.body);
        }

        /// <summary>
        /// 設定ボタンの frmConfig に利用者と同じく入力して保存する (行, 列番号, ゼロ詰め桁数, 固定値)。rows が無ければ連番
        /// </summary>
        private static void Map(Form f, params string[][] rows)
        {
            Ui.Click(Ui.Find<RoundButton>(f, "btnConfig"));
            frmConfig cf = f.OwnedForms.OfType<frmConfig>().Single();
            DataGridView g = Ui.Find<DataGridView>(cf, "dgvClmIdx");
            // With no rows, btnSetSeqNo numbers the items in sequence, so the CSV column order
            // must follow the item order. With rows, btnReSet clears the grid first.
            Ui.Click(Ui.Find<RoundButton>(cf, rows.Length == 0 ? "btnSetSeqNo" : "btnReSet"));
            // The header is on in every order test, so the first CSV line is always skipped.
            Ui.Find<CheckBox>(cf, "chkUseHeader").Checked = true;
            foreach (string[] r in rows)
            {
                for (int intCol = r.Length - 1; intCol >= 1; intCol--)
                {
                    if (r[intCol] == null) continue;
                    // Entry k of a row array lands in grid column ColNo + k − 1 of grid row r[0].
                    g.CurrentCell = g[(int)frmConfig.eColIdx.ColNo + intCol - 1, int.Parse(r[0])];
                    Assert.True(g.IsCurrentCellInEditMode || g.BeginEdit(true));
                    g.EditingControl.Text = r[intCol];
                    g.EndEdit();
                }
            }
            Ui.Click(Ui.Find<RoundButton>(cf, "btnSaveConfig"));
            Ui.Click(Ui.Find<RoundButton>(cf, "btnCancel"));
        }

        /// <summary>
        /// ファイル名欄に入れて取込み、アップロードボタンを押す
        /// </summary>
        private static void Upload(Form f, string strFile)
        {
            Ui.Find<TextBox>(f, "txtUploadFile").Text = strFile;
            Ui.Click(Ui.Find<RoundButton>(f, "btnImport"));
            Ui.Click(Ui.Find<RoundButton>(f, "btnUpload"));
        }

        /// <summary>
        /// 送信の終わり (ボタンが「閉じる」になる) を待って進捗の表示を閉じる
        /// </summary>
        private static async Task CloseProgress(Form f)
        {
            RoundButton btn = Ui.Find<RoundButton>(f, "btnCancel");
            // Waits at most 200 × 50 ms. The click happens even if the text never changed.
            for (int i = 0; i < 200 && btn.ButtonText != "閉じる"; i++) await Task.Delay(50);
            Ui.Click(btn);
        }

        /// <summary>
        /// 代替サーバーが持つ発注明細 (全件) の「発注伝票No./発注明細No.」→ 項目名 → 値
        /// </summary>
        private static async Task<Dictionary<string, Dictionary<string, string>>> Held(clsConnect cn)
        {
            string strPath = Csv();
            // Mode 0 fetches every detail as UTF-8 into strPath. If nothing is written the file is
            // absent and the result stays empty.
            Assert.True(await cn.DownloadOrder(new Dictionary<string, string> { { "mode", "0" } }, false, true, null, clsDownTaskSetting.encodetype.UTF8, false, strPath));
            string[][] lines = (File.Exists(strPath) ? File.ReadAllLines(strPath, Encoding.UTF8) : new string[0]).Where(l => l.Length > 0).Select(l => l.Split(',')).ToArray();
            var held = new Dictionary<string, Dictionary<string, string>>();
            foreach (string[] l in lines.Skip(1))
            {
                var d = new Dictionary<string, string>();
                for (int i = 0; i < l.Length; i++) d[lines[0][i]] = l[i];
                // The key joins slip and detail number with '/'. A seeded detail gives PO0001/1,
                // and a detail padded to 3 digits on upload gives PO0001/001. Add throws on a
                // duplicate key.
                held.Add(d["発注伝票No."] + "/" + d["発注明細No."], d);
            }
            return held;
        }

        /// <summary>
        /// 発注書の登録(取消): 伝票No. ごとに明細をまとめ、添付ファイルを付けて送信し、取消行の伝票は取り消す。ゼロ詰め・固定値も付く
        /// </summary>
        [Fact]
        public void UploadOrderGroupsSlipsWithAttachmentAndCancel()
        {
            // Creates a real file to use as the attachment path.
            string strAttach = Csv("%PDF-1.4");
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    Assert.True(await cn.UploadCustomer(CUSTOMERS));
                    using (var f = new frmUploadOrder(cn, false))
                    {
                        f.Show();
                        // 連携区分←1, 伝票No.←2, 仕入先←3, FAX送信フラグ=0, 添付1←4, 明細No.←5 (3 桁), 品名←6, 発注数←7
                        Map(f, new[] { "0", "1" }, new[] { "1", "2" }, new[] { "15", "3" }, new[] { "33", null, null, "0" }, new[] { "34", "4" },
                            new[] { "64", "5", "3" }, new[] { "74", "6" }, new[] { "85", "7" });
                        // PO0001's two lines become one slip with two details. PO0002 is
                        // registered and then cancelled by the kbn-1 row, which fills only the
                        // slip number.
                        Upload(f, Csv("区分,伝票,仕入先,添付,明細,品名,数量", "0,PO0001,SUP001," + strAttach + ",1,六角ボルト,100",
                            "0,PO0001,SUP001,,2,平座金,10", "0,PO0002,SUP002,,1,ナット,50", "1,PO0002,,,,,"));
                        Assert.Equal("送信処理が完了しました。", await dlg.Wait(1));
                        await CloseProgress(f);

                        // 添付ファイルが無い行があれば、何も送らずに止まる
                        Upload(f, Csv("区分,伝票,仕入先,添付,明細,品名,数量", "0,PO0003,SUP001,/nonexistent/spec.pdf,1,ボルト,1"));
                        // The missing attachment stops the send, so the server state below
                        // reflects only the first upload.
                        Assert.Equal("送信処理が失敗しました。" + Environment.NewLine + "添付ファイルが存在しません", await dlg.Wait(2));
                        await CloseProgress(f);
                    }
                    var held = await Held(cn);
                    // Detail numbers come back padded to 3 digits as mapped. PO0001 has status 1
                    // and the cancelled PO0002 has status 3.
                    Assert.Equal(new[] { "PO0001/001", "PO0001/002", "PO0002/001" }, held.Keys.OrderBy(k => k));
                    Assert.Equal("1", held["PO0001/001"]["伝票ステータス"]);
                    Assert.Equal("六角ボルト", held["PO0001/001"]["品名"]);
                    Assert.Equal("10", held["PO0001/002"]["発注数"]);
                    Assert.Equal("3", held["PO0002/001"]["伝票ステータス"]);
                });
            }
        }

        /// <summary>
        /// 発注書の登録: 2 行目以降で連携区分の列まで届かない行は、その行番号のエラーにして送らない
        /// </summary>
        [Fact]
        public void UploadOrderRefusesLaterRowWithoutLinkKbn()
        {
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    using (var f = new frmUploadOrder(cn, false))
                    {
                        f.Show();
                        // 連携区分←3, 伝票No.←1, 仕入先←2
                        Map(f, new[] { "0", "3" }, new[] { "1", "1" }, new[] { "15", "2" });
                        // The second data line has two fields, so it never reaches column 3, where
                        // the link kbn is read. The error names it as the 2nd row and nothing is
                        // sent.
                        Upload(f, Csv("伝票,仕入先,区分", "PO0001,SUP001,0", "PO0002,SUP001"));
                        Assert.Equal("2件目" + Environment.NewLine + "連携区分は[0,1]の値を設定してください。", await dlg.Wait(1));
                    }
                });
            }
        }

        /// <summary>
        /// 発注書の取消: CSV の伝票が取り消され、持っていない伝票No. はサーバーのエラーが表示される
        /// </summary>
        [Fact]
        public void CancelOrderCancelsAndShowsRefusal()
        {
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    await SeedOrder(cn);
                    using (var f = new frmUploadCancelOrder(cn))
                    {
                        f.Show();
                        // With the sequential mapping, the single CSV column is the slip number.
                        Map(f);
                        Upload(f, Csv("発注伝票No.", "PO0001"));
                        Assert.StartsWith("アップロード成功しました。", await dlg.Wait(1));
                        // PO9999 was never seeded, so the server refuses it, and its reason
                        // appears in the full second text.
                        Upload(f, Csv("発注伝票No.", "PO9999"));
                        Assert.StartsWith("アップロード出来ませんでした。", await dlg.Wait(2));
                        Assert.Contains("PO9999 はありません", dlg.Texts[1]);
                    }
                    // Seeded details keep the unpadded number, hence the key PO0001/1. Status 3
                    // marks the cancellation.
                    Assert.Equal("3", (await Held(cn))["PO0001/1"]["伝票ステータス"]);
                });
            }
        }

        /// <summary>
        /// 発注状況の登録: 伝票ごとにまとめた明細の納入・検収状況が変わる。明細No. が空なら拒否される
        /// </summary>
        [Fact]
        public void UploadOrderStatusUpdatesDetails()
        {
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    await SeedOrder(cn);
                    using (var f = new frmUploadOrderStatus(cn, false))
                    {
                        f.Show();
                        Map(f);
                        // Eight columns in item order under the sequential mapping. The second
                        // line marks detail 2 as complete for both delivery and inspection, with
                        // dates.
                        Upload(f, Csv("伝票,明細,納入数,納入完了,完了日,検収数,検収完了,完了日", "PO0001,1,60,0,,0,0,", "PO0001,2,10,3,2025/04/16,10,3,2025/04/20"));
                        Assert.StartsWith("アップロード成功しました。", await dlg.Wait(1));
                        // An empty detail number is refused, and the message names s_order_d_no.
                        Upload(f, Csv("伝票,明細,納入数,納入完了,完了日,検収数,検収完了,完了日", "PO0001,,5,0,,0,0,"));
                        Assert.StartsWith("アップロード出来ませんでした。", await dlg.Wait(2));
                        Assert.Contains("s_order_d_no が未設定です", dlg.Texts[1]);
                    }
                    var held = await Held(cn);
                    // The cumulative delivery on detail 1 is 60. Detail 2's slash-separated
                    // completion date comes back as eight digits without separators.
                    Assert.Equal("60", held["PO0001/1"]["累計納入数"]);
                    Assert.Equal("3", held["PO0001/2"]["納入完了区分"]);
                    Assert.Equal("20250416", held["PO0001/2"]["納入完了年月日"]);
                });
            }
        }

        /// <summary>
        /// 発注回答納期のダウンロード: 受注側の回答 (example-data.json) 付きで保存され、次の未取込のダウンロードは空
        /// </summary>
        [Fact]
        public void DownloadOrderSavesAnswersOnce()
        {
            // SavePath is preset to a path with no file yet, so the save dialog is answered from
            // the first download on.
            using (var pf = new Platform())
            using (var dlg = new Dialogs { SavePath = Csv() })
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    await SeedOrder(cn);
                    using (var f = new frmDownloadOrder(cn, false))
                    {
                        f.Show();
                        // The item-name header is on, so the file holds a header line plus one
                        // line per seeded detail, 3 lines in all.
                        Ui.Find<CheckBox>(f, "chkOutputItemNm").Checked = true;
                        Ui.Click(Ui.Find<RoundButton>(f, "btnDownload"));
                        Assert.StartsWith("ダウンロード完了しました。", await dlg.Wait(1));
                        string[] lines = File.ReadAllLines(dlg.SavePath, SJIS);
                        Assert.Equal(3, lines.Length);
                        Assert.Contains("発注回答納期1", lines[0]);
                        // Detail 1 carries two answered dates with quantities 60 and 40, and
                        // detail 2 carries one date with 10.
                        Assert.Contains(",2025-04-10,60,2025-04-20,40,", lines[1]);
                        Assert.Contains(",2025-04-15,10,", lines[2]);
                        // A second download finds nothing left to save.
                        Ui.Click(Ui.Find<RoundButton>(f, "btnDownload"));
                        Assert.StartsWith("保存するデータがありませんでした。", await dlg.Wait(2));
                    }
                });
            }
        }

        /// <summary>
        /// 自動連携の発注書登録を、取込フォルダの order_*.csv (古い順) に対して実行する
        /// </summary>
        private static frmTask.TaskInfo[] RunAuto(clsConnect cn, int intAction, params string[][] files)
        {
            // A fresh root with in, done and err folders. Only files that match order_* in the
            // input folder are picked up.
            string strRoot = Path.Combine(Path.GetTempPath(), "order_" + Guid.NewGuid().ToString("N"));
            clsUpTaskSetting.Instance = new clsUpTaskSetting
            {
                AutoLink = true, LinkFolder = Directory.CreateDirectory(Path.Combine(strRoot, "in")).FullName, UploadFile = "order_*",
                ProcessedFolder = Directory.CreateDirectory(Path.Combine(strRoot, "done")).FullName, ErrorFolder = Directory.CreateDirectory(Path.Combine(strRoot, "err")).FullName,
                MultipleSlipAactionNew = intAction
            };
            // The settings are saved under the UP_ORDER key before the automatic form is created.
            clsUpTaskSetting.SaveToXmlFile(clsUpTaskSetting.UP_ORDER);
            for (int i = 0; i < files.Length; i++)
            {
                string strFile = Path.Combine(strRoot, "in", "order_" + i + ".csv");
                File.WriteAllText(strFile, string.Join("\r\n", files[i]) + "\r\n", SJIS);
                // Write times run from n minutes ago up to 1 minute ago in index order, so order_0
                // is the oldest. With two files, order_0 is at −2 min and order_1 at −1 min.
                File.SetLastWriteTime(strFile, DateTime.Now.AddMinutes(i - files.Length));
            }
            // 列設定: 連携区分, 伝票No., 仕入先, 添付1, 明細No., 品名 (ヘッダなし)
            DataTable dt = new DataTable("Ptn");
            tools.SetPatternColumn(dt);
            string[] lsItemId = { "link_kbn", "s_order_slip_no", "supplier_cd", "order_attach_file1", "s_order_d_no", "item_nm" };
            for (int i = 0; i < lsItemId.Length; i++)
            {
                // One pattern row per item: the pattern name, the item id twice, and the
                // zero-based column index i. The remaining values are left empty or zero.
                dt.Rows.Add("発注テスト", lsItemId[i], lsItemId[i], i, DBNull.Value, string.Empty, 0, 0, DBNull.Value);
            }
            // The pattern is saved, then the order upload setting is loaded, pointed at this
            // pattern name and saved, all before the form opens.
            tools.SaveDataTableToXML(dt, frmUploadOrder.PATTERN_FILE);
            clsUploadOrderSetting.LoadFromXmlFile();
            clsUploadOrderSetting.Instance.PatternName = "発注テスト";
            clsUploadOrderSetting.SaveToXmlFile();
            using (var f = new frmUploadOrder(cn, true))
            {
                // ShowDialog blocks until the automatic run closes the form, and lsTask then holds
                // the task entries it produced.
                f.ShowDialog();
                return f.lsTask.ToArray();
            }
        }

        /// <summary>
        /// 複数伝票の扱い: 添付ファイルの無い伝票があると、Stop は以降のファイルも止め、SkipErrorFile はそのファイルだけ、
        /// SkipErrorRow はその伝票だけを飛ばす (エラーのあったファイルはエラーフォルダへ)
        /// </summary>
        [Theory]
        [InlineData(frmUpTaskSetting.eMultipleSlipAction.Stop, "", 1)]
        [InlineData(frmUpTaskSetting.eMultipleSlipAction.SkipErrorFile, "PB1", 2)]
        [InlineData(frmUpTaskSetting.eMultipleSlipAction.SkipErrorRow, "PA2,PB1", 2)]
        public void MultipleSlipActionSkipsAsChosen(frmUpTaskSetting.eMultipleSlipAction eAction, string strHeld, int intTasks)
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    Assert.True(await cn.UploadCustomer(CUSTOMERS));
                    // order_0 (the oldest) holds PA1 with a missing attachment, plus PA2; order_1
                    // holds PB1. Stop gives one task and nothing held. SkipErrorFile drops order_0
                    // whole and keeps PB1. SkipErrorRow drops only PA1 and keeps PA2 and PB1.
                    frmTask.TaskInfo[] lsTask = RunAuto(cn, (int)eAction,
                        new[] { "0,PA1,SUP001,/nonexistent/a.pdf,1,ボルト", "0,PA2,SUP002,,1,ナット" }, new[] { "0,PB1,SUP001,,1,座金" });
                    Assert.Equal(intTasks, lsTask.Length);
                    // In every case the first file fails and is moved under an .Error name.
                    Assert.Equal("失敗", lsTask[0].result);
                    Assert.EndsWith(".csv.Error", lsTask[0].moved_file_path);
                    // Keys are reduced to slip numbers, sorted and comma-joined, so an empty
                    // server gives an empty string.
                    Assert.Equal(strHeld, string.Join(",", (await Held(cn)).Keys.Select(k => k.Split('/')[0]).OrderBy(k => k)));
                });
            }
        }

        /// <summary>
        /// 警告: 登録済みの伝票No. を送ると上書きの警告が返り、成功 (警告あり) としてファイルはエラーフォルダの .Warning へ
        /// </summary>
        [Fact]
        public void OverwriteWarningMovesFileAsWarning()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    // PO0001 already exists, so the automatic upload of the same slip number draws
                    // the overwrite warning.
                    await SeedOrder(cn);
                    frmTask.TaskInfo ts = RunAuto(cn, (int)frmUpTaskSetting.eMultipleSlipAction.Stop, new[] { "0,PO0001,SUP001,,1,六角ボルト" }).Single();
                    Assert.Equal("成功", ts.result);
                    Assert.Equal("警告あり", ts.warning);
                    // The warned file is moved under a .Warning name and must actually exist
                    // there.
                    Assert.EndsWith(".csv.Warning", ts.moved_file_path);
                    Assert.True(File.Exists(ts.moved_file_path));
                });
            }
        }
    }
}
