/*
 * Drives the four acceptance screens against a Platform instance. Each test logs in, registers the
 * two ACCEPTS records, opens a form, optionally fills in its column settings, then clicks buttons.
 * It then checks two things: the dialog texts that Answer records, and the rows read back through
 * Held. Upload and Press write CSV files into a per-instance temp folder and wait until a new
 * message has been recorded. Answer gives m_strDialogFile to every file dialog, so that field must
 * be set before any click that opens one. Held's rows are indexed by position through Idx and
 * Cols, which follow the ITEMS order.
 */
using System;
using System.Collections.Generic;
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
    /// 検収タブ (frmMenu) の 4 画面: 登録・関連付け・ダウンロード・確定
    /// </summary>
    public class AcceptTest
    {
        private const string ACCEPTS = "{\"response_type\":\"json\",\"accept_regist_info\":["
            + "{\"s_order_slip_no\":\"PO0001\",\"s_order_d_no\":\"1\",\"accept_date\":\"20250420\",\"accept_amount\":\"60\",\"ext_accept_id\":\"00042\"},"
            + "{\"s_order_slip_no\":\"PO0001\",\"s_order_d_no\":\"2\",\"accept_date\":\"20250421\",\"accept_amount\":\"10\",\"ext_accept_id\":\"E2\"}]}";

        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder for the
        /// CSV files that Upload and Held write.
        /// </summary>
        private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "accept_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Press compares this list's count before and after a click, and the assertions read the
        /// newest text through Last().
        /// </summary>
        private readonly List<string> m_lsSeen = new List<string>();    // 表示されたメッセージ
        /// <summary>
        /// Upload and DownloadAcceptSavesNamedKbnsOnce assign this before each click, because
        /// Answer types whatever it holds into the next file dialog.
        /// </summary>
        private string m_strDialogFile;                                 // ファイルダイアログに入れるパス

        public AcceptTest()
        {
            Directory.CreateDirectory(m_strDir);
        }

        /// <summary>
        /// 登録: ヘッダ付き CSV の日付・数値が整えられて検収になり、出荷の無い明細は拒否される
        /// </summary>
        [Fact]
        public void UploadAcceptRegistersShippedLines()
        {
            // A null column map leaves the sequential column numbers that Map sets with
            // btnSetSeqNo, so CSV column n feeds item n.
            Job(cn => new frmUploadAccept(cn, false), true, null, async (frm, cn) =>
            {
                // The rows mix the date formats 2025/4/20 and 2025-04-21 and use a quoted "1,000".
                // The checks below expect these to be stored as 20250420, 20250421 and 1000.
                await Upload(frm, "発注伝票No.,発注明細No.,検収日,検収数量,検収単価,検収金額,メッセージ,外部検収ID,外部検収番号",
                    "PO0001,1,2025/4/20,\"1,000\",12.5,750,初回,X1,N1", "PO0001,2,2025-04-21,10,3,30,,X2,N2");
                Assert.Contains("アップロード成功しました。", m_lsSeen.Last());
                // Rows 0 and 1 are the ACCEPTS records, so the two uploaded lines are expected at
                // positions 2 and 3.
                List<string[]> ls = await Held(cn);
                Assert.Equal(new[] { "20250420", "1000", "X1", "N1" }, Cols(ls[2], "accept_date", "accept_amount", "ext_accept_id", "ext_accept_no"));
                Assert.Equal(new[] { "20250421", "10", "X2", "N2" }, Cols(ls[3], "accept_date", "accept_amount", "ext_accept_id", "ext_accept_no"));

                await Upload(frm, "発注伝票No.,発注明細No.,検収日,検収数量", "PO0001,9,20250420,1");
                Assert.Contains("s_order_d_no：9", m_lsSeen.Last());
                Assert.Equal(4, (await Held(cn)).Count);
            });
        }

        /// <summary>
        /// 関連付け: ヘッダ無し CSV の検収番号に外部検収ID・番号が付く
        /// </summary>
        [Fact]
        public void UploadAcceptConnectLinksExternalIds()
        {
            // Header off and no column map, so each row is read as accept number, external ID and
            // external number in that order.
            Job(cn => new frmUploadAcceptConnect(cn), false, null, async (frm, cn) =>
            {
                List<string[]> ls = await Held(cn);
                // The accept numbers come from the stored rows rather than literals. The second
                // line leaves its external number empty, and that empty value is expected back as
                // an empty string.
                await Upload(frm, ls[0][Idx("accept_no")] + ",EXT-1,NO-1", ls[1][Idx("accept_no")] + ",EXT-2,");
                Assert.Contains("アップロード成功しました。", m_lsSeen.Last());
                ls = await Held(cn);
                Assert.Equal(new[] { "EXT-1", "NO-1" }, Cols(ls[0], "ext_accept_id", "ext_accept_no"));
                Assert.Equal(new[] { "EXT-2", "" }, Cols(ls[1], "ext_accept_id", "ext_accept_no"));
            });
        }

        /// <summary>
        /// ダウンロード: 項目名と区分名の付いた CSV が保存され、取込済になった検収は次の「変更あり」に出ない
        /// </summary>
        [Fact]
        public void DownloadAcceptSavesNamedKbnsOnce()
        {
            // Set before the form opens because the save dialog raised by btnDownload is answered
            // with this path.
            m_strDialogFile = Path.Combine(m_strDir, "down.csv");
            Job(cn => new frmDownloadAccept(cn, false), false, null, async (frm, cn) =>
            {
                // Turns on item names, which gives the header line and the code-plus-name pairs
                // checked below.
                Ui.Find<CheckBox>(frm, "chkOutputItemNm").Checked = true;
                await Press(frm, "btnDownload");
                Assert.Contains("ダウンロード完了しました。", m_lsSeen.Last());
                string[] lines = File.ReadAllLines(m_strDialogFile, Encoding.GetEncoding("shift_jis"));
                // One header line plus the two ACCEPTS records.
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("発注伝票No.,発注明細No.,", lines[0]);
                // The first record appears with each code followed by its name, and with
                // ext_accept_id still written as 00042 with its leading zeros.
                Assert.Contains(",0,未確定,0,検収済,1,変更有り,00042,", lines[1]);

                // The first download has already marked both records as imported, so the second
                // finds nothing to save.
                await Press(frm, "btnDownload");
                Assert.Contains("保存するデータがありませんでした。", m_lsSeen.Last());
            });
        }

        /// <summary>
        /// 確定: 列設定のゼロ詰め・固定値で外部検収IDの検収を確定し、操作区分 0 で取り消す。存在チェックなしなら無い検収は飛ばす
        /// </summary>
        [Fact]
        public void UploadAcceptCloseConfirmsAndCancels()
        {
            // 検収番号: 未設定, 外部検収ID: 1 列目を 5 桁ゼロ詰め, 操作区分: 固定値 1
            Job(cn => new frmUploadAcceptClose(cn), true, new[] { null, "1:5", "-:1" }, async (frm, cn) =>
            {
                // With the existence check off, an ID that matches no record is skipped instead of
                // failing the whole upload.
                Ui.Find<RadioButton>(frm, "rdbDisableExistCheck").Checked = true;
                // The map pads 42 to 00042, which matches the first record, and 99 to 00099, which
                // matches nothing; the operation type is the fixed value 1, meaning confirm.
                await Upload(frm, "外部検収ID", "42", "99");
                Assert.Contains("アップロード成功しました。", m_lsSeen.Last());
                Assert.Equal(new[] { "1", "確定" }, Cols((await Held(cn))[0], "close_kbn", "close_kbn_nm"));
            });
            // A fresh Job, and therefore a fresh Platform. Here the operation type comes from
            // column 2 with a zero-padding width of 0.
            Job(cn => new frmUploadAcceptClose(cn), true, new[] { null, "1:5", "2:0" }, async (frm, cn) =>
            {
                await Upload(frm, "外部検収ID,操作区分", "42,1");
                // Operation type 0 cancels the confirmation just made, so both rows end with
                // close_kbn 0: row 0 was confirmed and then cancelled, and row 1 was never
                // touched.
                await Upload(frm, "外部検収ID,操作区分", "42,0");
                List<string[]> ls = await Held(cn);
                Assert.Equal(new[] { "0", "0" }, new[] { Cols(ls[0], "close_kbn")[0], Cols(ls[1], "close_kbn")[0] });
                // This run does not select rdbDisableExistCheck, so the missing 00099 is reported
                // by number instead of being skipped.
                await Upload(frm, "外部検収ID,操作区分", "99,1");
                Assert.Contains("検収 00099 はありません", m_lsSeen.Last());
            });
        }

        /// <summary>
        /// ダウンロード: 検収日 (yyyyMMdd で登録) の範囲で絞り込める
        /// </summary>
        [Fact]
        public void DownloadAcceptFiltersByAcceptDate()
        {
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    Assert.True(await cn.UploadAccept(ACCEPTS));
                    // The filter bounds are given as yyyy-MM-dd while the dates are stored as
                    // yyyyMMdd; only the 20250421 record (E2) falls between 2025-04-21 and
                    // 2025-04-30.
                    List<string[]> ls = await Held(cn, new Dictionary<string, string> { { "accept_date_from", "2025-04-21" }, { "accept_date_to", "2025-04-30" } });
                    Assert.Equal("E2", Assert.Single(ls)[Idx("ext_accept_id")]);
                });
            }
        }

        #region 画面操作

        /// <summary>
        /// ログインした接続で画面を開き (frmMenu と同じ)、列設定をしてから本体を実行する。検収 2 件を先に登録しておく
        /// </summary>
        /// <param name="astrMap">項目ごとの「列番号[:ゼロ詰め桁数]」か「-:固定値」(null は未設定、配列が null なら連番のまま)</param>
        private void Job(Func<clsConnect, Form> fnCreate, bool blnHeader, string[] astrMap, Func<Form, clsConnect, Task> fnBody)
        {
            // Every Job call gets its own Platform, and Answer is handed to Ui.OnForm for as long
            // as the body runs.
            using (var pf = new Platform())
            using (Ui.OnForm(Answer))
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    // Registered before the form is created, so the form and every Held call see
                    // these two rows first.
                    Assert.True(await cn.UploadAccept(ACCEPTS));
                    using (Form frm = fnCreate(cn))
                    {
                        frm.Show();
                        // Processes queued window messages after Show, before any controls are
                        // searched or clicked.
                        Application.DoEvents();
                        // Only forms that have a btnConfig control get column settings; for the
                        // others, blnHeader and astrMap are ignored.
                        if (Ui.All(frm).Any(c => c.Name == "btnConfig"))
                        {
                            Map(frm, blnHeader, astrMap);
                        }
                        await fnBody(frm, cn);
                        frm.Close();
                    }
                });
            }
        }

        /// <summary>
        /// 設定ボタンで列設定画面を開き、ヘッダ有無と各項目の列を入れて保存する
        /// </summary>
        private static void Map(Form frm, bool blnHeader, string[] astrMap)
        {
            Ui.Click(Ui.Find<RoundButton>(frm, "btnConfig"));
            // Last() takes the most recently opened settings form, which is the one the click just
            // opened.
            frmConfig cfg = Application.OpenForms.OfType<frmConfig>().Last();
            Ui.Find<CheckBox>(cfg, "chkUseHeader").Checked = blnHeader;
            // 前に保存された列設定によらず連番から始める
            Ui.Click(Ui.Find<RoundButton>(cfg, "btnReSet"));
            Ui.Click(Ui.Find<RoundButton>(cfg, "btnSetSeqNo"));
            DataGridView dgv = Ui.Find<DataGridView>(cfg, "dgvClmIdx");
            // Entry i configures grid row i. A null array leaves every row at its sequential
            // number.
            for (int i = 0; astrMap != null && i < astrMap.Length; i++)
            {
                // A null entry becomes an empty string, so it splits to a single empty part and
                // both cells are cleared. For example, "1:5" gives ColNo 1 and ZeroPadNum 5, while
                // "-:1" gives an empty ColNo and DefVal 1.
                string[] a = (astrMap[i] ?? string.Empty).Split(':');
                // A "-" entry clears the column number, so the item must take its fixed value
                // instead of reading a CSV column.
                dgv[(int)frmConfig.eColIdx.ColNo, i].Value = a[0] == "-" ? string.Empty : a[0];
                dgv[a[0] == "-" ? (int)frmConfig.eColIdx.DefVal : (int)frmConfig.eColIdx.ZeroPadNum, i].Value = a.Length > 1 ? a[1] : string.Empty;
            }
            // The settings are saved first; btnCancel is then used only to close the settings
            // form.
            Ui.Click(Ui.Find<RoundButton>(cfg, "btnSaveConfig"));
            Ui.Click(Ui.Find<RoundButton>(cfg, "btnCancel"));
        }

        /// <summary>
        /// CSV を作ってファイル選択ダイアログで読み込み、アップロードして結果の表示を待つ
        /// </summary>
        private async Task Upload(Form frm, params string[] astrLines)
        {
            // Every upload gets a new file name, so earlier CSVs and Held output are never
            // overwritten.
            m_strDialogFile = Path.Combine(m_strDir, Guid.NewGuid().ToString("N") + ".csv");
            // Written as UTF-8 with a BOM, with CRLF between lines and after the last one.
            File.WriteAllText(m_strDialogFile, string.Join("\r\n", astrLines) + "\r\n", new UTF8Encoding(true));
            // This opens the file dialog, which Answer fills with m_strDialogFile.
            Ui.Click(Ui.Find<RoundButton>(frm, "btnSelectFile"));
            await Press(frm, "btnUpload");
        }

        /// <summary>
        /// ボタンを押し、メッセージが 1 つ表示されるまで待つ
        /// </summary>
        private async Task Press(Form frm, string strButton)
        {
            // Snapshot of the message count, used to detect the message this click produces.
            int intCount = m_lsSeen.Count;
            Ui.Click(Ui.Find<RoundButton>(frm, strButton));
            // Polls every 50 ms, at most 600 times, giving about 30 seconds for a dialog to be
            // recorded.
            for (int i = 0; i < 600 && m_lsSeen.Count == intCount; i++)
            {
                await Task.Delay(50);
            }
            Assert.True(m_lsSeen.Count > intCount, "no message");
        }

        /// <summary>
        /// 開いたダイアログに答える: ファイル選択・保存にはパスを入れ、結果のダイアログは文面を控えて閉じる
        /// </summary>
        private bool Answer(Form f)
        {
            // A file dialog counts as handled once Answer has given it the path.
            if (Ui.AnswerFileDialog(f, m_strDialogFile))
            {
                return true;
            }
            // The frmInfoDlg text is recorded before the dialog is closed. Any other form gets
            // false and is left as it is.
            if (f is frmInfoDlg)
            {
                m_lsSeen.Add(Ui.Find<RichTextBox>(f, "rtbMessage").Text);
            }
            else
            {
                return false;
            }
            f.Close();
            return true;
        }

        #endregion

        #region 代替サーバーが持つ検収

        /// <summary>
        /// The column order of the CSV that Held reads; Idx and Cols turn item names into positions
        /// in that order.
        /// </summary>
        private static readonly string[] ITEMS = { "s_order_slip_no", "s_order_d_no", "s_order_base_formal_nm", "s_order_person_nm",
            "supplier_formal_nm", "seller_user_name", "supplier_cd", "taxation_kbn", "taxation_kbn_nm", "tax_rate", "seiban", "item_no",
            "item_nm", "item_description", "shipment_receive_date", "shipment_d_no", "accept_sum_money", "accept_no", "accept_date",
            "accept_send_date", "accept_d_no", "accept_amount", "accept_unit_name", "accept_unit_price", "accept_d_money",
            "accept_d_tax_kbn", "accept_d_tax_rate", "accept_d_tax_fraction_kbn", "accept_d_tax_fraction_kbn_nm",
            "accept_d_money_fraction_kbn", "accept_d_money_fraction_kbn_nm", "accept_d_exc_tax_money", "accept_d_inc_tax_money",
            "accept_d_total_money", "close_kbn", "close_kbn_nm", "cancel_kbn", "cancel_kbn_nm", "target_kbn", "target_kbn_nm",
            "ext_accept_id", "ext_accept_no" };

        /// <summary>
        /// Returns -1 for an unknown name, which makes Cols throw IndexOutOfRangeException when it
        /// indexes the row.
        /// </summary>
        private static int Idx(string strItem) => Array.IndexOf(ITEMS, strItem);

        /// <summary>
        /// For example, Cols(row, "close_kbn", "close_kbn_nm") returns row[34] and row[35].
        /// </summary>
        private static string[] Cols(string[] row, params string[] astrItems) => astrItems.Select(s => row[Idx(s)]).ToArray();

        /// <summary>
        /// 代替サーバーの検収全件 (clsConnect のダウンロードで取込済にせず読む列の並び)
        /// </summary>
        private async Task<List<string[]>> Held(clsConnect cn, Dictionary<string, string> dic = null)
        {
            // A new file name for each call; if the download writes no file, the result is an
            // empty list.
            string strFile = Path.Combine(m_strDir, Guid.NewGuid().ToString("N") + ".csv");
            dic = dic ?? new Dictionary<string, string>();
            // Always overrides any target_kbn passed in, so every read uses target_kbn 0 whatever
            // filters the caller gives.
            dic["target_kbn"] = "0";
            Assert.True(await cn.DownloadAccept(dic, false, false, null, clsDownTaskSetting.encodetype.UTF8, false, strFile));
            // Lines are split on every comma, with no handling of quotes.
            return File.Exists(strFile) ? File.ReadAllLines(strFile).Select(s => s.Split(',')).ToList() : new List<string[]>();
        }

        #endregion
    }
}
