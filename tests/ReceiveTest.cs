/*
 * Exercises the receiving forms end to end against the stub server: receive registration, receive
 * close, and the receive, receive-history and shipment downloads. The nested Dialogs class watches
 * every open form. It answers file dialogs with fresh temp paths and records the first line of
 * each message before closing it, so a test can click a button and await the resulting message.
 * MapAndImport drives frmConfig to map CSV columns to items before importing a file. Downloads are
 * read back as Shift-JIS to check what the server stored.
 */
using System;
using System.Collections.Generic;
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
    /// frmMenu の「受入」タブの業務 (受入登録・受入完了・受入/受入履歴/出荷のダウンロード) と、その規則
    /// </summary>
    public class ReceiveTest
    {
        /// <summary>
        /// One encoding is used both for writing input files and for reading saved output, so text
        /// round-trips unchanged.
        /// </summary>
        private static readonly Encoding SJIS = Encoding.GetEncoding("shift_jis");

        /// <summary>開いたダイアログに答える: ファイルダイアログは新しい Path に保存、メッセージは文言を集めて閉じる</summary>
        private sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Texts holds the first line of every message shown, in order. Click compares its
            /// count before and after a button press. Path is the last save path, set either by the
            /// dialog handler or directly by a test that passes its own path.
            /// </summary>
            public readonly List<string> Texts = new List<string>();
            public string Path;
            private readonly IDisposable m_on;

            public Dialogs()
            {
                m_on = Ui.OnForm(f =>
                {
                    // Common dialogs are recognised by type name. Each one gets a new temp .csv
                    // path, stored in Path so Saved reads the file just written.
                    if (f.GetType().FullName.Contains("CommonDialog")) return Ui.AnswerFileDialog(f, Path = Temp(".csv"));
                    // frmInfoDlg keeps its text in a RichTextBox. Other forms are probed by
                    // reflection for a private msgbox_text field. A form with neither returns
                    // false, so it is offered to the handler again on the next tick and is never
                    // closed here.
                    string strText = f is frmInfoDlg ? Ui.Find<RichTextBox>(f, "rtbMessage").Text
                        : (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
                    if (strText == null) return false;
                    // Only the first line is kept, with any CR from CRLF trimmed, so assertions
                    // compare the headline of a multi-line message.
                    Texts.Add(strText.Split('\n')[0].TrimEnd('\r'));
                    f.Close();
                    return true;
                });
            }

            /// <summary>ボタンを押し、次の文言が出るまで待つ</summary>
            public async Task<string> Click(Form f, string strButton)
            {
                // Counting before the click lets the wait notice a new message even when its text
                // matches an earlier one.
                int n = Texts.Count;
                Ui.Click(Ui.Find<RoundButton>(f, strButton));
                // Waits at most 400 × 50 ms, about 20 seconds. Each await yields to Ui.Run's
                // message pump, which is what lets the OnForm timer tick. On timeout the previous
                // last text is returned, or Last throws if there is none, so the assertion fails
                // instead of hanging.
                for (int i = 0; i < 400 && Texts.Count == n; i++) await Task.Delay(50);
                return Texts.Last();
            }

            /// <summary>保存された CSV (Shift-JIS)</summary>
            public string Saved => File.ReadAllText(Path, SJIS);

            public void Dispose() { m_on.Dispose(); }
        }

        private static string Temp(string strExt, string strText = null)
        {
            string strPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "recv_" + Guid.NewGuid().ToString("N") + strExt);
            // With text, the file is written as Shift-JIS to match how outputs are read. Without
            // text, only a fresh path is returned, for use as a save target.
            if (strText != null) File.WriteAllText(strPath, strText, SJIS);
            return strPath;
        }

        /// <summary>
        /// 設定ボタンの frmConfig に入力して保存し、ファイル名を入れて取込む。rows: {行, 列番号, ゼロ詰め桁数, 固定値}
        /// </summary>
        private static void MapAndImport(Form f, string strFile, bool blnHeader, params string[][] rows)
        {
            Ui.Click(Ui.Find<RoundButton>(f, "btnConfig"));
            // Single requires that the click opened exactly one frmConfig owned by f. A second
            // owned config form would throw here.
            frmConfig cf = f.OwnedForms.OfType<frmConfig>().Single();
            DataGridView g = Ui.Find<DataGridView>(cf, "dgvClmIdx");
            // Clicking btnReSet first means the values below are entered from the form's reset
            // state rather than on top of whatever it showed.
            Ui.Click(Ui.Find<RoundButton>(cf, "btnReSet"));
            Ui.Find<CheckBox>(cf, "chkUseHeader").Checked = blnHeader;
            foreach (string[] r in rows)
            {
                // Entries 1 to 3 of a row map to grid columns ColNo, ColNo+1 and ColNo+2 (column
                // number, zero-pad length, fixed value). A null entry leaves that cell untouched.
                // For example, {"10","8","6"} writes 6 into grid row 10 at ColNo+1, then 8 at
                // ColNo.
                for (int intCol = r.Length - 1; intCol >= 1; intCol--)
                {
                    if (r[intCol] == null) continue;
                    g.CurrentCell = g[(int)frmConfig.eColIdx.ColNo + intCol - 1, int.Parse(r[0])];
                    // If the cell is not already editing, BeginEdit must succeed. Typing into
                    // EditingControl and calling EndEdit then commits the value as a user's edit
                    // would.
                    Assert.True(g.IsCurrentCellInEditMode || g.BeginEdit(true));
                    g.EditingControl.Text = r[intCol];
                    g.EndEdit();
                }
            }
            // The mapping is saved and the config form dismissed. Only then are the file path
            // entered and btnImport clicked, so the import reads the file with the mapping just
            // saved.
            Ui.Click(Ui.Find<RoundButton>(cf, "btnSaveConfig"));
            Ui.Click(Ui.Find<RoundButton>(cf, "btnCancel"));
            Ui.Find<TextBox>(f, "txtUploadFile").Text = strFile;
            Ui.Click(Ui.Find<RoundButton>(f, "btnImport"));
        }

        /// <summary>代替サーバーが持つ明細の受入履歴 (ヘッダなし)</summary>
        private static async Task<string> History(clsConnect cn, Dialogs dlg, string strSlip)
        {
            // Filters by slip number only. The save path comes from the dialog that dlg answers,
            // which is why Saved can read the result.
            var dic = new Dictionary<string, string> { { "s_order_slip_no", strSlip } };
            Assert.True(await cn.DownloadReceiveHistory(dic, false, false, null, clsDownTaskSetting.encodetype.ShiftJIS));
            return dlg.Saved;
        }

        /// <summary>
        /// 受入登録: ヘッダ行を飛ばし外部受入IDをゼロ詰めして登録。出荷の無い明細は即仕入で出荷ごと登録し、
        /// 残りを再受入、完了区分 1 の明細は受入完了、検収の列がある明細は検収メッセージ付きで検収になる
        /// </summary>
        [Fact]
        public void UploadReceiveRegistersImmediateAndCloses()
        {
            // The header row is skipped. R1 and R2 sit in column 8, which is padded to 6
            // characters: "R1" becomes "0000R1". The PO0001 line has completion flag 1 and an
            // inspection message. The PO0002 line has a unit, price and amount but no completion
            // flag.
            string strCsv = Temp(".csv", "伝票,明細,受入日,数,単位,単価,金額,外部ID,完了,検収メッセージ\r\n"
                + "PO0001,1,2025/04/12,30,,,,R1,1,MEMO-A1\r\nPO0002,1,2025/04/20,50,個,10,500,R2,,\r\n");
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    await cn.UploadCustomer("{\"response_type\":\"json\",\"customer_info\":[{\"customer_cd\":\"SUP001\",\"sellbuy_flg\":\"2\",\"customer_name\":\"サンプル\"}]}");
                    // Registering a supplier and an order gives PO0002 an order line with no
                    // shipment. That is the case the immediate-purchase checkbox registers
                    // together with its shipment.
                    await cn.UploadOrder("{\"response_type\":\"json\",\"order_info\":[{\"s_order_slip_no\":\"PO0002\",\"supplier_cd\":\"SUP001\",\"order_detail_info\":[{\"s_order_d_no\":\"1\"}]}]}");
                    // Debug mode makes the form own a frmDebug window. The window shows the last
                    // request sent and is read after the upload.
                    cn.Debug = true;
                    using (var f = new frmUploadReceive(cn))
                    {
                        f.Show();
                        // Grid rows 0 to 6 take CSV columns 1 to 7 in order. Row 10 takes column 8
                        // zero-padded to 6, row 12 takes the completion column 9, and row 13 takes
                        // the message column 10.
                        MapAndImport(f, strCsv, true, new[] { "0", "1" }, new[] { "1", "2" }, new[] { "2", "3" }, new[] { "3", "4" }, new[] { "4", "5" },
                            new[] { "5", "6" }, new[] { "6", "7" }, new[] { "10", "8", "6" }, new[] { "12", "9" }, new[] { "13", "10" });
                        Ui.Find<CheckBox>(f, "cbImmediateUpload").Checked = true;
                        // The success message names each stage that ran, in this order. A missing
                        // stage changes the text.
                        Assert.Equal("アップロード成功しました。(即仕入)(再受入)(受入完了)(検収)", await dlg.Click(f, "btnUpload"));
                        // The inspection request is the last one sent, and it carries MEMO-A1 from
                        // column 10 as its message.
                        Assert.Contains("\"message\":\"MEMO-A1\"", Ui.Find<TextBox>(f.OwnedForms.OfType<frmDebug>().Single(), "txtRequest").Text);   // 最後の要求 (検収)
                    }
                    // The receive date 2025/04/12 is stored as 20250412, next to the amount and
                    // the padded external ID.
                    Assert.Contains(",20250412,30,0000R1,", await History(cn, dlg, "PO0001"));
                    Assert.Contains(",20250420,50,0000R2,", await History(cn, dlg, "PO0002"));
                    Assert.True(await cn.DownloadShipments(new Dictionary<string, string> { { "s_order_slip_no", "PO0001" }, { "s_order_d_no", "1" } }, false, false, dlg.Path = Temp(".csv"), clsDownTaskSetting.encodetype.ShiftJIS, null, false));
                    Assert.Contains(",受入完了,", dlg.Saved);
                });
            }
        }

        /// <summary>
        /// 受入完了: CSV 以外は取込まない。ヘッダなしの全行を、固定値の操作区分で受入完了にする
        /// </summary>
        [Fact]
        public void UploadReceiveCloseClosesLines()
        {
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    using (var f = new frmUploadReceiveClose(cn))
                    {
                        f.Show();
                        // The .txt extension is meant to be refused. Grid row 2 gets column number
                        // 0, no padding and fixed value 1, so every line gets the same operation
                        // value instead of one read from the file.
                        MapAndImport(f, Temp(".txt", "PO0001,1\r\n"), false, new[] { "0", "1" }, new[] { "1", "2" }, new[] { "2", "0", null, "1" });
                        // The refusal appears on import with no button click to wait on, so a
                        // fixed pause lets the timer record it. Single also checks that no other
                        // message appeared.
                        await Task.Delay(300);
                        Assert.Equal("CSVファイルを指定してください。", dlg.Texts.Single());
                        // The saved mapping is still in place, so only the file path is replaced
                        // before importing again.
                        Ui.Find<TextBox>(f, "txtUploadFile").Text = Temp(".csv", "PO0001,1\r\nPO0001,2\r\n");
                        Ui.Click(Ui.Find<RoundButton>(f, "btnImport"));
                        Assert.Equal("アップロード成功しました。", await dlg.Click(f, "btnUpload"));
                    }
                    Assert.True(await cn.DownloadShipments(new Dictionary<string, string>(), false, false, dlg.Path = Temp(".csv"), clsDownTaskSetting.encodetype.ShiftJIS, null, false));
                    // Exactly two saved lines must carry the close marker, one for each uploaded
                    // line.
                    Assert.Equal(2, dlg.Saved.Split('\n').Count(l => l.Contains(",1,受入完了,")));
                });
            }
        }

        /// <summary>
        /// 受入情報ダウンロード: 受入のあった明細を項目名付きで保存し、取込済になった明細は次の「変更あり」に出ない
        /// </summary>
        [Fact]
        public void DownloadReceiveSavesChangedOnce()
        {
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    await cn.UploadReceive("{\"response_type\":\"json\",\"receive_regist_info\":[{\"s_order_slip_no\":\"PO0001\",\"s_order_d_no\":\"2\",\"receive_date\":\"20250416\",\"receive_amount\":\"7\"}]}");
                    using (var f = new frmDownloadReceive(cn))
                    {
                        f.Show();
                        Ui.Find<CheckBox>(f, "chkOutputItemNm").Checked = true;
                        Assert.Equal("ダウンロード完了しました。", await dlg.Click(f, "btnDownload"));
                        // Trim drops the trailing newline, so the item-name header plus one data
                        // row gives two lines.
                        string[] lines = dlg.Saved.Trim().Split('\n');
                        Assert.Equal(2, lines.Length);
                        Assert.StartsWith("出荷番号,発注伝票No.,発注明細No.,", lines[0]);
                        Assert.Contains(",20250416,7,", lines[1]);
                        // The first download marked the line as taken, so the same "changed"
                        // request now finds nothing to save.
                        Assert.Equal("保存するデータがありませんでした。", await dlg.Click(f, "btnDownload"));
                    }
                });
            }
        }

        /// <summary>
        /// 受入履歴ダウンロード (デバッグ時のみ): 条件が無ければ拒否し、伝票・明細で絞った受入を保存する (カンマを含む値は囲む)
        /// </summary>
        [Fact]
        public void DownloadReceiveHistoryNeedsConditionAndFilters()
        {
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    await cn.UploadReceive("{\"response_type\":\"json\",\"receive_regist_info\":[{\"s_order_slip_no\":\"PO0001\",\"s_order_d_no\":\"1\",\"receive_date\":\"20250412\",\"receive_amount\":\"3\"},"
                        + "{\"s_order_slip_no\":\"PO0001\",\"s_order_d_no\":\"2\",\"receive_date\":\"20250413\",\"receive_amount\":\"4\",\"ext_receive_no\":\"R,2\"}]}");
                    cn.Debug = true;
                    using (var f = new frmDownloadReceiveHistory(cn))
                    {
                        f.Show();
                        // With neither a date range nor a slip number filled in, the download is
                        // refused before any request.
                        Assert.Equal("受入日範囲、発注伝票No.のどちらかは値を入力してください。", await dlg.Click(f, "btnDownload"));
                        Ui.Find<TextBox>(f, "textBoxSlipNo").Text = "PO0001";
                        Ui.Find<TextBox>(f, "textBoxDNo").Text = "2";
                        Assert.Equal("ダウンロード完了しました。", await dlg.Click(f, "btnDownload"));
                    }
                    Assert.StartsWith("PO0001,2,,,株式会社サンプル製作所,山田 太郎,", dlg.Saved);
                    Assert.EndsWith(",20250413,4,,\"R,2\"", dlg.Saved.Trim());
                });
            }
        }

        /// <summary>
        /// 出荷情報ダウンロード: デバッグ時の伝票・明細の絞り込みは両方必要で、指定した明細の出荷だけを保存する
        /// </summary>
        [Fact]
        public void DownloadShipFiltersBySlipAndDetail()
        {
            using (var pf = new Platform())
            using (var dlg = new Dialogs())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    cn.Debug = true;
                    using (var f = new frmDownloadShip(cn))
                    {
                        f.Show();
                        Ui.Find<TextBox>(f, "textBoxSlipNo").Text = "PO0001";
                        // A slip number without a detail number is refused. Both are required
                        // together.
                        Assert.Equal("発注伝票No.と発注明細No.は、両方入力してください。", await dlg.Click(f, "btnDownload"));
                        Ui.Find<TextBox>(f, "textBoxDNo").Text = "2";
                        Assert.Equal("ダウンロード完了しました。", await dlg.Click(f, "btnDownload"));
                    }
                    Assert.StartsWith("SH0002,PO0001,2,", dlg.Saved);
                    Assert.Single(dlg.Saved.Trim().Split('\n'));
                });
            }
        }

        /// <summary>
        /// 受入登録の結果: 出荷済は OK、未出荷 (ODR17_002) だけなら再送 (Retry)、発注明細の無いものは NG
        /// </summary>
        [Fact]
        public void UploadReceiveResultRetriesOnlyUnshipped()
        {
            // Doubled braces are literal braces for string.Format, and {0} takes the slip number.
            string strRow = "{{\"response_type\":\"json\",\"receive_regist_info\":[{{\"s_order_slip_no\":\"{0}\",\"s_order_d_no\":\"1\",\"receive_date\":\"20250412\",\"receive_amount\":\"1\"}}]}}";
            using (var pf = new Platform())
            {
                Ui.Run(async () =>
                {
                    clsConnect cn = await pf.LoginAsync();
                    await cn.UploadCustomer("{\"response_type\":\"json\",\"customer_info\":[{\"customer_cd\":\"SUP001\",\"sellbuy_flg\":\"2\",\"customer_name\":\"サンプル\"}]}");
                    await cn.UploadOrder("{\"response_type\":\"json\",\"order_info\":[{\"s_order_slip_no\":\"PO0002\",\"supplier_cd\":\"SUP001\",\"order_detail_info\":[{\"s_order_d_no\":\"1\"}]}]}");
                    // PO0001 counts as shipped and succeeds. PO0002 has an order line but no
                    // shipment, so it gets Retry. PO0009 has no order line and gets NG.
                    Assert.Equal(clsConnect.enumUploadReceiveResult.Result_OK, await cn.UploadReceive(string.Format(strRow, "PO0001")));
                    Assert.Equal(clsConnect.enumUploadReceiveResult.Result_Retry, await cn.UploadReceive(string.Format(strRow, "PO0002")));
                    Assert.Equal(clsConnect.enumUploadReceiveResult.Result_NG, await cn.UploadReceive(string.Format(strRow, "PO0009")));
                });
            }
        }
    }
}
